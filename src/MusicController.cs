/// <summary>
/// Music by clip name; the clips come from the bundles of the current scene.
/// </summary>
public class MusicController : SFXController
{
}
