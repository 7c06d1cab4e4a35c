// Replacement for DOTween's PathMode enum (DG.Tweening): how a path orients its target; Full3D
// leaves the rotation alone here.
namespace DG.Tweening
{
    public enum PathMode
    {
        Full3D
    }
}
