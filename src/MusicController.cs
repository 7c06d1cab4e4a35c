/// <summary>
/// Music by clip name; the clips come from the bundles of the current scene.
/// </summary>
public class MusicController : SFXController
{
    /// <summary>
    /// 1 is full volume; a big win turns the music down while it shows.
    /// </summary>
    public float VolumeScale
    {
        set { Source.volume = value; }
    }

    public void Stop()
    {
        Source.Stop();
    }
}
