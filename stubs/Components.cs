// Stand-in for UnityEngine's built-in components and assets that the game's scripts touch (camera,
// animator, audio, sprites, physics bodies and colliders, the legacy GUIText and particle emitter,
// materials): plain data, nothing rendered, played or simulated.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Animator : Behaviour { }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float suspensionDistance;
    }

    public struct Particle
    {
        public float energy;
        public Vector3 position;
    }

    /// <summary>The particles are copied in and out, as the engine's own are.</summary>
    public class ParticleEmitter : Component
    {
        Particle[] list = new Particle[0];
        public float maxEnergy;

        public Particle[] particles
        {
            get => (Particle[])list.Clone();
            set => list = (Particle[])value.Clone();
        }

        public int particleCount => list.Length;
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }
}
