// Replacement for PlayMaker's FsmStateAction (HutongGames.PlayMaker): the base of the game's custom
// actions, run by the Fsm of a PlayMakerFSM while their state is active.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    [Serializable]
    public abstract class FsmStateAction
    {
        [NonSerialized]
        private GameObject _owner;
        [NonSerialized]
        private Fsm _fsm;
        [NonSerialized]
        private bool _finished;

        /// <summary>
        /// The GameObject of the PlayMakerFSM running this action; set when its state is entered.
        /// </summary>
        public GameObject Owner
        {
            get { return _owner; }
        }

        public Fsm Fsm
        {
            get { return _fsm; }
        }

        internal bool Finished
        {
            get { return _finished; }
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnExit()
        {
        }

        /// <summary>
        /// Marks the action finished: it gets no more OnUpdate, and once every action of the state
        /// has finished the Fsm sends FINISHED.
        /// </summary>
        public void Finish()
        {
            if (_finished)
            {
                return;
            }

            _finished = true;
            if (_fsm != null)
            {
                _fsm.ActionFinished(this);
            }
        }

        internal void Prepare(Fsm fsm, GameObject owner)
        {
            _fsm = fsm;
            _owner = owner;
            _finished = false;
        }
    }
}
