/*
 * Keeps a wheel mesh in step with its WheelCollider, spinning it from the collider's rpm and
 * placing it along the collider's down axis.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelColliderSync : MonoBehaviour
{
    private WheelCollider TyreWheelCollider;
    public GameObject TyreWheelColliderGameObject;

    public virtual void Start()
    {
        TyreWheelCollider = TyreWheelColliderGameObject.GetComponent<WheelCollider>();
    }

    public virtual void Update()
    {
        // 120 rpm is 2 revolutions or 720 degrees per second, so a 0.02 s frame turns 14.4
        // degrees.
        transform.Rotate(TyreWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        transform.position = TyreWheelColliderGameObject.transform.position - TyreWheelColliderGameObject.transform.up * TyreWheelCollider.suspensionDistance;
    }
}
