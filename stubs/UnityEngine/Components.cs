// Stand-ins for Unity's Animator, audio, renderer, camera and canvas-group components. They are not Unity:
// they keep the state the game's scripts set and read back, and print nothing they would not show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>
    /// Parameters, readable back. The host adds states: one per trigger (entered when the trigger is set, left
    /// when its length has passed) and a default one (trigger null), each with behaviours and animation events.
    /// </summary>
    public class Animator : Behaviour
    {
        class State
        {
            public string trigger;
            public float length;
            public StateMachineBehaviour behaviour;
            public string[] events;
        }

        public float speed = 1f;
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        List<State> states = new List<State>();
        State current;
        float stateTime;
        bool running;

        public void AddState(string trigger, float length, StateMachineBehaviour behaviour, params string[] events)
        {
            states.Add(new State { trigger = trigger, length = length, behaviour = behaviour, events = events });
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetTrigger(string name) { bools[name] = true; }
        public void ResetTrigger(string name) { bools[name] = false; }
        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
        public float GetLayerWeight(int layerIndex) { return layerWeights.TryGetValue(layerIndex, out float v) ? v : 0f; }

        internal void Restart()
        {
            running = false;
            current = null;
        }

        internal void Tick()
        {
            if (!enabled) return;
            if (!running)
            {
                running = true;
                Enter(states.FirstOrDefault(s => s.trigger == null));
            }
            State next = states.FirstOrDefault(s => s.trigger != null && GetBool(s.trigger));
            if (next != null)
            {
                bools[next.trigger] = false;
                Exit();
                Enter(next);
            }
            if (current == null) return;
            if (current.behaviour != null) current.behaviour.OnStateUpdate(this, new AnimatorStateInfo(), 0);
            stateTime += Time.deltaTime * speed;
            if (current.trigger != null && stateTime >= current.length)
            {
                Exit();
                Enter(states.FirstOrDefault(s => s.trigger == null));
            }
        }

        void Enter(State state)
        {
            current = state;
            stateTime = 0f;
            if (state == null) return;
            if (state.behaviour != null) state.behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
            // All of a state's events fire as soon as the state is entered, whereas Unity fires
            // each animation event at its own time in the clip.
            foreach (string e in state.events) Engine.SendToAll(gameObject, e);
        }

        void Exit()
        {
            if (current != null && current.behaviour != null) current.behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
            current = null;
        }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.floats = new Dictionary<string, float>(floats);
            copy.bools = new Dictionary<string, bool>(bools);
            copy.layerWeights = new Dictionary<int, float>(layerWeights);
            copy.Restart();
            return copy;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Here isPlaying stays true until Stop is called, whereas in Unity it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        /// <summary>The active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                // This checks only the first active object tagged MainCamera and not whether its
                // Camera is enabled, whereas Unity returns the first enabled Camera with that tag.
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>40 pixels a unit, on an 800 x 480 screen centred on the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // This is a fixed mapping, whereas Unity's result depends on the camera's projection
            // and the real screen size.
            Vector3 d = position - transform.position;
            return new Vector3(400f + d.x * 40f, 240f + d.y * 40f, d.z);
        }
    }

    public class CanvasGroup : Behaviour
    {
        float value = 1f;

        /// <summary>Kept between 0 and 1.</summary>
        public float alpha
        {
            get { return value; }
            set { this.value = Mathf.Clamp(value, 0f, 1f); }
        }
    }
}
