/*
 * Tests each level piece on its own. Objects are made with given names and tags through
 * HostTest.Make, and the clock is advanced with Engine.Run or Engine.Frame. Touches arrive as
 * OnTriggerEnter messages carrying a collider of the given tag, so only the tag tells the player
 * apart.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The pieces placed in levels.</summary>
public class PiecesTests : HostTest
{
    [Fact]
    public void NitroPickupArmsTheNosButtonOnlyOnThePlayersTouchAndSpins()
    {
        // The pickup gets no reference to the button or the red image; they exist only under the
        // nosbutton and nosred tags.
        var button = Make<Button>("NosButton", "nosbutton");
        button.interactable = false;
        var red = Make<Image>("NosRed", "nosred");
        var pickup = Make<pickupnos>("Pickup");
        pickup.nosfpx = new GameObject("Effect");
        pickup.rotationDirection = new Vector3(0, 90, 0);

        // With a rotation direction of 90 about Y, one second leaves the pickup at Euler(0, 90,
        // 0).
        Engine.Run(1);
        AssertNear(Quaternion.Euler(0, 90, 0), pickup.transform.rotation);

        Touch(pickup, "Untagged");
        Assert.False(button.interactable);
        Touch(pickup, "Player");
        Assert.True(button.interactable);
        Assert.False(pickup.nosfpx.activeSelf);
        // The player's touch also hides the effect and sets the red image's fill to half.
        Assert.Equal(0.5f, red.fillAmount);
    }

    [Fact]
    public void BoostWidensTheMainCamera()
    {
        var camera = Make<Camera>("Main Camera", "MainCamera");
        // onpointer is called directly; the camera tagged MainCamera must then have a field of
        // view of 130.
        Make<Boots>("Boost").onpointer();
        Assert.Equal(130f, camera.fieldOfView);
    }

    [Fact]
    public void SwapZoneSwapsCarOneForTwoThenTwoForThree()
    {
        var zone = Make<ColliderEnter>("SwapZone");
        zone.Car1 = new GameObject("Car1");
        zone.Car1Tyres = new GameObject("Car1Tyres");
        zone.Car2 = new GameObject("Car2");
        zone.Car2Tyres = new GameObject("Car2Tyres");
        zone.Car3 = new GameObject("Car3");
        zone.Car3Tyres = new GameObject("Car3Tyres");
        // Only Car1 and its tyres start active, so the first touch must swap in car 2 and the
        // second must swap in car 3.
        foreach (var car in new[] { zone.Car2, zone.Car2Tyres, zone.Car3, zone.Car3Tyres })
            car.SetActive(false);

        Touch(zone, "Player");
        Assert.False(zone.Car1.activeSelf || zone.Car1Tyres.activeSelf);
        Assert.True(zone.Car2.activeSelf && zone.Car2Tyres.activeSelf);
        Assert.False(zone.Car3.activeSelf);

        Touch(zone, "Player");
        Assert.False(zone.Car2.activeSelf || zone.Car2Tyres.activeSelf);
        Assert.True(zone.Car3.activeSelf && zone.Car3Tyres.activeSelf);
    }

    [Fact]
    public void ObstaclesAnimateOnlyOnThePlayersTouch()
    {
        var touch = Make<CollidersTouch>("Hurdle");
        var hurdleAnimator = Make<Animator>("HurdleArt");
        touch.Hardle = hurdleAnimator.gameObject;
        var control = Make<MyAnimationControl>("Gate");
        var gateAnimator = control.gameObject.AddComponent<Animator>();
        // Both animators start disabled, so enabled afterwards means the player's touch turned
        // them on.
        hurdleAnimator.enabled = gateAnimator.enabled = false;

        Touch(touch, "Untagged");
        Touch(control, "Untagged");
        Assert.False(hurdleAnimator.enabled || gateAnimator.enabled);

        Touch(touch, "Player");
        Touch(control, "Player");
        Assert.True(hurdleAnimator.enabled && gateAnimator.enabled);
    }

    [Fact]
    public void FanTurnsEighteenDegreesASecondAboutY()
    {
        var fan = Make<Fan>("Fan");
        // Five seconds at 18 degrees a second gives 90 degrees about Y.
        Engine.Run(5);
        AssertNear(Quaternion.Euler(0, 90, 0), fan.transform.rotation);
    }

    [Fact]
    public void BoxSpawnerCopiesTheBoxEveryFiveSeconds()
    {
        Make<InstantiateBox>("Spawner").Box = new GameObject("Box") { tag = "Box" };

        // The first copy appears between 4.9 s and 5.1 s and keeps the Box tag. After it is
        // destroyed, the next appears between 9.9 s and 10.1 s.
        Engine.Run(4.9f);
        Assert.Null(GameObject.Find("Box(Clone)"));
        Engine.Run(0.2f);
        var first = GameObject.Find("Box(Clone)");
        Assert.Equal("Box", first.tag);

        Object.Destroy(first);
        Engine.Run(4.8f);
        Assert.Null(GameObject.Find("Box(Clone)"));
        Engine.Run(0.2f);
        Assert.NotNull(GameObject.Find("Box(Clone)"));
    }

    [Fact]
    public void GoalMarkerLeadsTheWayUntilTheGoalIsNear()
    {
        // The player collider sits at the origin. With the goal at 1000 along Z, the marker is
        // expected at (0, 15, 250) and visible while the goal sprite is hidden. With the goal at
        // 100, the marker hides and the goal shows.
        Make<Collider>("Player", "Player");
        var goal = Make<SpriteRenderer>("Goal");
        goal.transform.position = new Vector3(0, 0, 1000);
        var marker = Make<MidPoint>("Marker");
        var markerSprite = marker.gameObject.AddComponent<SpriteRenderer>();
        marker.MapPoint = goal.gameObject;

        Engine.Frame(0.02f);
        AssertNear(new Vector3(0, 15, 250), marker.transform.position);
        Assert.True(markerSprite.enabled);
        Assert.False(goal.enabled);

        goal.transform.position = new Vector3(0, 0, 100);
        Engine.Frame(0.02f);
        Assert.False(markerSprite.enabled);
        Assert.True(goal.enabled);
    }

    [Fact]
    public void WheelsTurnWithTheCarAndFollowTheirColliders()
    {
        var car = Make<RCC_CarControllerV3>("Car");
        var wheel = Make<WheelRotation>("Wheel");
        car.speed = 0.5f;
        // Runs 0.25 s in 0.05 s steps. At speed 0.5 the wheel ends at identity; at speed 1 it ends
        // at 180 degrees about X.
        Engine.Run(0.25f, 0.05f);
        AssertNear(Quaternion.identity, wheel.transform.rotation);
        car.speed = 1;
        Engine.Run(0.25f, 0.05f);
        AssertNear(Quaternion.Euler(180, 0, 0), wheel.transform.rotation);

        var collider = Make<WheelCollider>("WheelCollider");
        collider.transform.position = new Vector3(0, 2, 0);
        // 60 rpm over 0.25 s is a quarter turn, 90 degrees about X. A suspension distance of 0.3
        // puts the mesh at y 1.7, below the collider's y of 2.
        collider.rpm = 60;
        collider.suspensionDistance = 0.3f;
        var mesh = Make<WheelColliderSync>("WheelMesh");
        mesh.TyreWheelColliderGameObject = collider.gameObject;
        Engine.Run(0.25f, 0.05f);
        AssertNear(Quaternion.Euler(90, 0, 0), mesh.transform.rotation);
        AssertNear(new Vector3(0, 1.7f, 0), mesh.transform.position);
    }

    [Fact]
    public void CentreOfMassMovesOntoTheSetcomvalueObjectOnItsTouch()
    {
        var com = new GameObject("Com") { tag = "com" };
        new GameObject("ComValue") { tag = "setcomvalue" }.transform.position = new Vector3(1, 2, 3);
        Make<RCC_Camera>("CarCamera");
        var zone = Make<setcom>("ComZone");
        zone.gameObject.AddComponent<cameraposition>();
        Engine.Frame(0.02f);

        // A Player touch leaves the com object at the origin. A touch by a setcomvalue-tagged
        // collider moves it to the ComValue object's position (1, 2, 3).
        Touch(zone, "Player");
        AssertNear(new Vector3(0, 0, 0), com.transform.position);
        Touch(zone, "setcomvalue");
        AssertNear(new Vector3(1, 2, 3), com.transform.position);
    }

    [Fact]
    public void FrameCounterShowsTheAverageEveryHalfSecondOrDisablesItself()
    {
        var label = Make<GUIText>("Fps");
        label.gameObject.AddComponent<FPS>();
        var bare = Make<FPS>("BareFps");

        // After 0.6 s, the FPS with a GUIText shows the text checked below. The FPS without one is
        // expected to disable itself.
        Engine.Run(0.6f);
        Assert.Equal("Q0FPS = 50.00", label.text);
        Assert.False(bare.enabled);
    }

    [Fact]
    public void RainSplashesAtSpentParticlesAfterTwoSecondsThenEveryThree()
    {
        var emitter = Make<ParticleEmitter>("Rain");
        // Particle 0 has energy 2, above maxEnergy 1; particle 1 does not. Near two seconds only
        // particle 0 is zeroed, and a splash copy is placed at its position and gone again within
        // 0.2 s.
        emitter.maxEnergy = 1;
        emitter.particles = new[]
        {
            new Particle { energy = 2, position = new Vector3(1, 0, 0) },
            new Particle { energy = 0.5f },
        };
        var rain = emitter.gameObject.AddComponent<SplashScript_Legacy>();
        rain.splash = new GameObject("Splash").transform;

        Engine.Run(1.9f);
        Assert.Equal(2, emitter.particles[0].energy);
        Engine.Run(0.2f);
        Assert.Equal(new[] { 0f, 0.5f }, new[] { emitter.particles[0].energy, emitter.particles[1].energy });
        AssertNear(new Vector3(1, 0, 0), GameObject.Find("Splash(Clone)").transform.position);
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("Splash(Clone)"));

        // A new high-energy particle is zeroed between 4.9 s and 5.1 s, about three seconds after
        // the first splash.
        emitter.particles = new[] { new Particle { energy = 3 } };
        Engine.Run(2.6f);
        Assert.Equal(3, emitter.particles[0].energy);
        Engine.Run(0.2f);
        Assert.Equal(0, emitter.particles[0].energy);
    }

    [Fact]
    public void SceneSelectLoadsThePickedCellsSceneOnly()
    {
        var select = Make<VPSceneSelect>("SceneSelect");
        Engine.Frame(0.02f);
        Assert.Null(Application.loadedLevelName);
        // No scene is loaded at first. Picking cell 4 loads Scene5.
        select.VPselGridInt = 4;
        Engine.Frame(0.02f);
        Assert.Equal("Scene5", Application.loadedLevelName);
    }
}
