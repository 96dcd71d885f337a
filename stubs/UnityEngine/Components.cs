// Stand-in for the Unity engine's components: Camera, Physics, Collider, BoxCollider, Renderer,
// AudioSource, AudioClip, AudioListener, Animation, AnimationClip, Animator and ParticleEmitter.
// Nothing is drawn or heard.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth;

        /// <summary>The ray starts at the screen point; Physics.Raycast finds what lies there.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = position };
        }
    }

    public static class Physics
    {
        /// <summary>Hits the enabled collider of an active object that stands at the ray's point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            foreach (GameObject go in PlayerLoop.Objects)
            {
                Collider c = go.collider;
                if (c == null || !c.enabled || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                if (p.x == ray.origin.x && p.y == ray.origin.y)
                {
                    hit.collider = c;
                    hit.point = p;
                    return true;
                }
            }
            return false;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public float time;
        float playedAt = float.NegativeInfinity;
        AudioClip played;

        public void Play()
        {
            played = clip;
            playedAt = Time.realtimeSinceStartup;
        }

        /// <summary>True while the played clip's length has not run out in game time.</summary>
        public bool isPlaying
        {
            get { return played != null && Time.realtimeSinceStartup - playedAt < played.length; }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }

        public void SetTrigger(string name)
        {
        }
    }

    public class ParticleEmitter : Component
    {
        public void Emit()
        {
        }
    }
}
