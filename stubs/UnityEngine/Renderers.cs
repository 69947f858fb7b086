// Stand-in for the Unity engine: renderers, animator, audio source, canvas — they keep the values set on them; nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] sharedMaterials { get; set; } = new Material[0];
        // Per-renderer copies, made on first use.
        public Material[] materials
        {
            get { if (!ownMaterials) { sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); ownMaterials = true; } return sharedMaterials; }
            set { sharedMaterials = value; ownMaterials = true; }
        }
        bool ownMaterials;
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // Poses only: remembers the state it was told to play.
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        public string currentState { get; private set; }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => currentState = stateName;
        public void CrossFade(string stateName, float normalizedTransitionDuration) => currentState = stateName;
        public void Update(float deltaTime) { }
    }

    // Nothing is heard: a source with a clip plays from Play() until Stop().
    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }
}
