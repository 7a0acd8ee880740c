/*
 * Starting 2 s after Start and repeating every 3 s, rain finds particles whose energy is above the
 * emitter's maxEnergy. It spawns a short-lived splash at each one's position and zeroes that
 * particle's energy.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScript_Legacy : MonoBehaviour
{
    public Transform splash;

    public virtual void LateUpdate()
    {
    }

    public virtual void Start()
    {
        InvokeRepeating("rain", 2f, 3f);
    }

    public virtual void rain()
    {
        var particles = GetComponent<ParticleEmitter>().particles;
        for (var i = 0; i < GetComponent<ParticleEmitter>().particleCount; i++)
        {
            if (particles[i].energy > GetComponent<ParticleEmitter>().maxEnergy)
            {
                var t = Instantiate(splash, particles[i].position, Quaternion.identity);
                particles[i].energy = 0f;
                Destroy(t.gameObject, 0.1f);
            }
        }

        // The particles are structs in a copied array, so the zeroed energies reach the emitter
        // only when the array is assigned back.
        GetComponent<ParticleEmitter>().particles = particles;
    }
}
