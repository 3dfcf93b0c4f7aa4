// Stand-in for the Unity engine: an animator as a set of named states with timed progress and state behaviours.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds a state name and its normalized time; IsName matches only the exact state name,
    /// whereas Unity also accepts the layer-qualified path.
    /// </summary>
    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        // Grows from 0 by elapsed time over the state's length; it keeps growing past 1.
        public float normalizedTime { get; }

        public bool IsName(string name) { return state != null && state == name; }
    }

    /// <summary>
    /// This stub has only OnStateUpdate; Unity's StateMachineBehaviour also has OnStateEnter,
    /// OnStateExit and other callbacks, which nothing here calls.
    /// </summary>
    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        private sealed class State
        {
            public string name;
            public float length;
            public StateMachineBehaviour[] behaviours;
        }

        private readonly List<State> states = new List<State>();
        private readonly List<(string parameter, bool value, string state)> transitions = new List<(string, bool, string)>();
        private State current;
        private float normalizedTime;

        public string CurrentState { get { return current == null ? null : current.name; } }

        // The first state added is the entry state.
        public void AddState(string name, float length, params StateMachineBehaviour[] behaviours)
        {
            var state = new State { name = name, length = length, behaviours = behaviours };
            states.Add(state);
            if (current == null) current = state;
        }

        // SetBool(parameter, value), or SetTrigger(parameter) when value is true, moves to that state.
        public void AddTransition(string parameter, bool value, string state)
        {
            transitions.Add((parameter, value, state));
        }

        public void SetTrigger(string name) { Move(name, true, true); }
        public void SetBool(string name, bool value) { Move(name, value, false); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(CurrentState, normalizedTime);
        }

        // A trigger always (re)enters its state; a bool does nothing if the animator is already there.
        private void Move(string parameter, bool value, bool trigger)
        {
            foreach (var t in transitions)
            {
                if (t.parameter != parameter || t.value != value) continue;
                State target = states.Find(s => s.name == t.state);
                if (target == null) throw new ArgumentException("Animator on '" + name + "' has no state '" + t.state + "'");
                if (target == current && !trigger) return;
                // The state changes during the SetTrigger or SetBool call itself, whereas Unity
                // moves only at its next animator update. A trigger with no matching transition is
                // not kept here.
                current = target;
                normalizedTime = 0f;
                return;
            }
        }

        // Re-enabling returns to the entry state.
        private void OnEnable()
        {
            current = states.Count > 0 ? states[0] : null;
            normalizedTime = 0f;
        }

        // Animator part of Host.Step.
        internal static void StepAll()
        {
            List<Animator> animators = SceneManager.animators;
            for (int i = 0; i < animators.Count; i++)
            {
                Animator animator = animators[i];
                if (!animator.isActiveAndEnabled || animator.current == null) continue;
                State state = animator.current;
                if (state.length > 0f) animator.normalizedTime += Time.deltaTime / state.length;
                var info = new AnimatorStateInfo(state.name, animator.normalizedTime);
                foreach (StateMachineBehaviour behaviour in state.behaviours)
                {
                    try
                    {
                        behaviour.OnStateUpdate(animator, info, 0);
                    }
                    catch (Exception e)
                    {
                        Host.Report(e, "OnStateUpdate of " + behaviour.GetType().Name + " on '" + animator.name + "'");
                    }
                }
            }
        }
    }
}
