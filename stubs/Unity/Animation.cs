// Stand-in of Unity's Animator and animation assets (not the engine): parameters, and triggers that play the
// placeholder clip the controller maps to them (see AnimatorClips in Host.cs).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Call of a method by name at a clip time.</summary>
    public class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
    }

    /// <summary>Placeholder curve: one value over its time range.</summary>
    public class AnimationCurve
    {
        private float _value;

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => new AnimationCurve { _value = value };

        public float Evaluate(float time) => _value;
    }

    /// <summary>Placeholder clip: a length, its events and, of the curves, only GameObject "m_IsActive" ones.</summary>
    public class AnimationClip : Object
    {
        private readonly List<AnimationEvent> _events = new List<AnimationEvent>();
        internal readonly List<(string path, AnimationCurve curve)> _activeCurves = new List<(string, AnimationCurve)>();

        public float length { get; set; } = 1f;

        public AnimationEvent[] events
        {
            get => _events.ToArray();
            set
            {
                _events.Clear();
                _events.AddRange(value);
            }
        }

        public void AddEvent(AnimationEvent evt) => _events.Add(evt);

        /// <summary>Curve of a property of the object at relativePath under the animator; the stand-in keeps only
        /// GameObject "m_IsActive" (set from its value when the state starts).</summary>
        public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve)
        {
            if (type == typeof(GameObject) && propertyName == "m_IsActive")
                _activeCurves.Add((relativePath, curve));
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
    }

    /// <summary>Script on an animator state: enter when the state starts, exit when it ends (Unity copies them per Animator).</summary>
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>Keeps parameters. With an AnimatorClips controller, a set trigger it maps starts that state on its layer (after
    /// Update, scaled by speed): the new state's behaviours get OnStateEnter, its clip's active curves apply, the layer's old one's OnStateExit; the clip's
    /// events go to the scripts on this GameObject; at the clip's end the state exits. Disabling it (or its object)
    /// resets the state and parameters, as Unity does by default.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, float> _values = new Dictionary<int, float>();
        private readonly List<int> _triggers = new List<int>();
        private readonly Dictionary<StateMachineBehaviour, StateMachineBehaviour> _copies = new Dictionary<StateMachineBehaviour, StateMachineBehaviour>();
        private RuntimeAnimatorController _controller;
        private readonly Dictionary<int, AnimatorClips.State> _state = new Dictionary<int, AnimatorClips.State>();
        private readonly Dictionary<int, float> _time = new Dictionary<int, float>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => _controller;
            set
            {
                _controller = value;
                _state.Clear();
                if (value is AnimatorClips { _default: not 0 } clips)
                    SetTrigger(clips._default);
            }
        }

        public float speed { get; set; } = 1f;

        /// <summary>Stable name hash (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name)
                    h = (h ^ c) * 16777619;
                return h;
            }
        }

        public void SetFloat(int id, float value) => _values[id] = value;
        public void SetBool(int id, bool value) => _values[id] = value ? 1f : 0f;

        public void SetTrigger(int id)
        {
            if (!_triggers.Contains(id))
                _triggers.Add(id);
        }

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        private void OnDisable()
        {
            _values.Clear();
            _triggers.Clear();
            _state.Clear();
        }

        internal static void StepAll(float dt)
        {
            foreach (Animator a in Engine.Live<Animator>().ToArray())
                if (a.isActiveAndEnabled)
                    a.Step(dt * a.speed);
        }

        private void Step(float dt)
        {
            if (_controller is AnimatorClips clips)
                foreach (int id in _triggers)
                    if (clips._states.TryGetValue(id, out AnimatorClips.State next))
                    {
                        _triggers.Remove(id);
                        _state.TryGetValue(next.Layer, out AnimatorClips.State old);
                        _state[next.Layer] = next;
                        _time[next.Layer] = 0f;
                        Notify(next, true);
                        if (next.Clip)
                            foreach ((string path, AnimationCurve curve) in next.Clip._activeCurves)
                                Child(path)?.gameObject.SetActive(curve.Evaluate(0f) > 0.5f);
                        if (old != null)
                            Notify(old, false);
                        break;
                    }

            foreach (AnimatorClips.State s in _state.Values.ToArray())
            {
                float t0 = _time[s.Layer], t1 = t0 + dt, length = (s.Clip ? s.Clip.length : 0f) - 1E-05f;
                _time[s.Layer] = t1;
                if (s.Clip)
                    foreach (AnimationEvent e in s.Clip.events)
                        if (e.time >= t0 && (e.time < t1 || t1 >= length) && Playing(s))
                            Fire(e);
                if (t1 >= length && Playing(s))
                {
                    _state.Remove(s.Layer);
                    Notify(s, false);
                }
            }
        }

        private bool Playing(AnimatorClips.State s) => _state.TryGetValue(s.Layer, out AnimatorClips.State now) && now == s;

        private void Notify(AnimatorClips.State s, bool enter)
        {
            var info = new AnimatorStateInfo();
            foreach (StateMachineBehaviour b in s.Behaviours)
            {
                if (!_copies.TryGetValue(b, out StateMachineBehaviour copy))
                    _copies[b] = copy = Instantiate(b);
                if (enter)
                    copy.OnStateEnter(this, info, s.Layer);
                else
                    copy.OnStateExit(this, info, s.Layer);
            }
        }

        private Transform Child(string path)
        {
            Transform t = transform;
            foreach (string part in path.Split('/', System.StringSplitOptions.RemoveEmptyEntries))
                if ((t = t.Cast<Transform>().FirstOrDefault(c => c.name == part)) == null)
                    return null;
            return t;
        }

        /// <summary>Calls the event's method on every script of this GameObject that has it, with the parameter it takes.</summary>
        private void Fire(AnimationEvent e)
        {
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
            {
                System.Reflection.MethodInfo m = Engine.FindMessage(mb.GetType(), e.functionName, 1);
                if (m == null)
                {
                    Engine.Send(mb, e.functionName);
                    continue;
                }

                System.Type p = m.GetParameters()[0].ParameterType;
                object arg = p == typeof(string) ? e.stringParameter : e;
                Engine.Send(mb, e.functionName, arg);
            }
        }
    }
}
