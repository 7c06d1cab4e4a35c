// Replacement for DOTween's RotateMode enum (DG.Tweening): how a rotation reaches its end angles;
// FastBeyond360 turns through the exact angles given, past 360.
namespace DG.Tweening
{
    public enum RotateMode
    {
        FastBeyond360
    }
}
