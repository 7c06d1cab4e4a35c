// Replacement for PlayMaker's FsmState (HutongGames.PlayMaker): a named state with the actions it
// runs and its transitions by event name.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    [Serializable]
    public class FsmState
    {
        public string Name;
        public List<FsmTransition> Transitions = new List<FsmTransition>();

        /// <summary>
        /// The actions by type name, as PlayMaker keeps them: the game's actions are not serializable
        /// themselves, so a copy of the graph (Instantiate) makes its own actions from these.
        /// </summary>
        [SerializeField]
        private List<string> _actionTypes = new List<string>();
        [NonSerialized]
        private List<FsmStateAction> _actions;

        /// <summary>
        /// Adds a transition to the state named toState on eventName; returns this state for chaining.
        /// </summary>
        public FsmState AddTransition(string eventName, string toState)
        {
            Transitions.Add(new FsmTransition { EventName = eventName, ToState = toState });
            return this;
        }

        internal List<FsmStateAction> Actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = new List<FsmStateAction>();
                    foreach (var typeName in _actionTypes)
                    {
                        _actions.Add((FsmStateAction)Activator.CreateInstance(Type.GetType(typeName), true));
                    }
                }
                return _actions;
            }
        }

        internal void AddAction(FsmStateAction action)
        {
            Actions.Add(action);
            _actionTypes.Add(action.GetType().AssemblyQualifiedName);
        }

        internal string TargetOf(string eventName)
        {
            foreach (var transition in Transitions)
            {
                if (transition.EventName == eventName)
                {
                    return transition.ToState;
                }
            }
            return null;
        }
    }
}
