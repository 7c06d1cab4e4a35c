// Replacement for PlayMaker's FsmEvent (HutongGames.PlayMaker): an event by name; only the built-in
// FINISHED event is named by the game.
namespace HutongGames.PlayMaker
{
    public class FsmEvent
    {
        private static readonly FsmEvent _finished = new FsmEvent("FINISHED");

        private readonly string _name;

        private FsmEvent(string name)
        {
            _name = name;
        }

        public static FsmEvent Finished
        {
            get { return _finished; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
