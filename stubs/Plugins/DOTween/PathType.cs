// Replacement for DOTween's PathType enum (DG.Tweening): how a path joins its waypoints; Linear
// joins them with straight lines.
namespace DG.Tweening
{
    public enum PathType
    {
        Linear
    }
}
