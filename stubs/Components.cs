// Stand-in for the Unity engine: the built-in components the scripts use. They keep their state;
// nothing is drawn, no sound is made and nothing is simulated: the host delivers contacts and events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is not null);

        // Orthographic: the screen's corners map to the camera's view, orthographicSize high on each side.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            var h = orthographicSize;
            var w = h * Screen.width / Screen.height;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public int GetInteger(string name) => parameters.GetValueOrDefault(name) is int i ? i : 0;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name) is true;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Rigidbody2D : Component { }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        // A placeholder sprite is one unit wide and high, scaled by the transform.
        public Bounds bounds => new Bounds { size = transform.localScale };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour { }

    public class CapsuleCollider2D : Collider2D { }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    // A contact as physics would report it to the receiver: the other object, the receiver's own collider, the point.
    public class Collision2D
    {
        public Collision2D(GameObject other, Collider2D otherCollider, Vector2 point)
        {
            gameObject = other;
            this.otherCollider = otherCollider;
            contacts = new[] { new ContactPoint2D { point = point } };
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider2D otherCollider { get; }
        public ContactPoint2D[] contacts { get; }
    }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { exposed[name] = value; return true; }
        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableDirector : Behaviour
    {
        public PlayState state;
        public void Play() => state = PlayState.Playing;
    }
}
