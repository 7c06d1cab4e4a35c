// Replacement for DOTween's LogBehaviour enum (DG.Tweening): how much DOTween logs; this
// replacement logs nothing.
namespace DG.Tweening
{
    public enum LogBehaviour
    {
        Verbose
    }
}
