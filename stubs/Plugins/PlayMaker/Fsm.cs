// Replacement for PlayMaker's Fsm (HutongGames.PlayMaker): a graph of named states with a start
// state, driven by events. Events sent while a state is being left or entered wait in a queue and
// are followed right after, in order.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    [Serializable]
    public class Fsm
    {
        private const string FinishedEvent = "FINISHED";

        /// <summary>
        /// Name of the state entered on start; the first state added when not set.
        /// </summary>
        public string StartState;
        public List<FsmState> States = new List<FsmState>();

        [NonSerialized]
        private GameObject _owner;
        [NonSerialized]
        private FsmState _activeState;
        [NonSerialized]
        private bool _busy;
        [NonSerialized]
        private bool _entering;
        [NonSerialized]
        private int _visit;
        /// <summary>
        /// Events waiting to be followed, each with the state visit it belongs to (-1 for any): a
        /// FINISHED raised by a state's actions is dropped once that visit is over.
        /// </summary>
        [NonSerialized]
        private Queue<KeyValuePair<string, int>> _pending;

        public string ActiveStateName
        {
            get { return _activeState == null ? null : _activeState.Name; }
        }

        /// <summary>
        /// Adds a state running the given actions; returns it so transitions can be chained.
        /// </summary>
        public FsmState AddState(string name, params FsmStateAction[] actions)
        {
            var state = new FsmState { Name = name };
            foreach (var action in actions)
            {
                state.AddAction(action);
            }
            States.Add(state);
            if (StartState == null)
            {
                StartState = name;
            }
            return state;
        }

        public void Event(FsmEvent fsmEvent)
        {
            Event(fsmEvent.Name);
        }

        internal void Event(string eventName)
        {
            Send(eventName, -1);
        }

        internal void Start(GameObject owner)
        {
            _owner = owner;
            var state = Find(StartState);
            if (state == null)
            {
                Debug.Log("PlayMakerFSM on " + owner.name + " has no start state " + StartState);
                return;
            }

            _busy = true;
            try
            {
                Enter(state);
                FollowPending();
            }
            finally
            {
                _busy = false;
            }
        }

        internal void Update()
        {
            var state = _activeState;
            if (state == null)
            {
                return;
            }

            foreach (var action in state.Actions.ToArray())
            {
                if (_activeState != state)
                {
                    return;
                }
                if (!action.Finished)
                {
                    action.OnUpdate();
                }
            }
        }

        internal void ActionFinished(FsmStateAction action)
        {
            if (_entering || _activeState == null || !_activeState.Actions.Contains(action))
            {
                return;
            }
            if (AllFinished(_activeState))
            {
                Send(FinishedEvent, _visit);
            }
        }

        private Queue<KeyValuePair<string, int>> Pending
        {
            get
            {
                if (_pending == null)
                {
                    _pending = new Queue<KeyValuePair<string, int>>();
                }
                return _pending;
            }
        }

        private void Send(string eventName, int visit)
        {
            Pending.Enqueue(new KeyValuePair<string, int>(eventName, visit));
            if (_busy)
            {
                return;
            }

            _busy = true;
            try
            {
                FollowPending();
            }
            finally
            {
                _busy = false;
            }
        }

        private void FollowPending()
        {
            while (Pending.Count > 0)
            {
                var pending = Pending.Dequeue();
                if (pending.Value < 0 || pending.Value == _visit)
                {
                    Follow(pending.Key);
                }
            }
        }

        private void Follow(string eventName)
        {
            if (_activeState == null)
            {
                return;
            }

            var target = Find(_activeState.TargetOf(eventName));
            if (target == null)
            {
                return;
            }

            foreach (var action in _activeState.Actions)
            {
                action.OnExit();
            }
            Enter(target);
        }

        /// <summary>
        /// Called with _busy set, so a FINISHED raised here waits in the queue.
        /// </summary>
        private void Enter(FsmState state)
        {
            _activeState = state;
            _visit++;
            foreach (var action in state.Actions)
            {
                action.Prepare(this, _owner);
            }

            _entering = true;
            try
            {
                foreach (var action in state.Actions)
                {
                    action.OnEnter();
                }
            }
            finally
            {
                _entering = false;
            }
            if (AllFinished(state))
            {
                Pending.Enqueue(new KeyValuePair<string, int>(FinishedEvent, _visit));
            }
        }

        private static bool AllFinished(FsmState state)
        {
            foreach (var action in state.Actions)
            {
                if (!action.Finished)
                {
                    return false;
                }
            }
            return true;
        }

        private FsmState Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            foreach (var state in States)
            {
                if (state.Name == name)
                {
                    return state;
                }
            }
            return null;
        }
    }
}
