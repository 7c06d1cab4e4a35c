// Replacement for PlayMaker's FsmTransition (HutongGames.PlayMaker): an event name leading from a
// state to the state named ToState.
using System;

namespace HutongGames.PlayMaker
{
    [Serializable]
    public class FsmTransition
    {
        public string EventName;
        public string ToState;
    }
}
