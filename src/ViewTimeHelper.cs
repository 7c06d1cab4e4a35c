/// <summary>
/// Holds two shared float timing values: a delay for effect callbacks and a minimum rise time.
/// </summary>
public class ViewTimeHelper {
    public const float EFFECT_CALLBACK_DELAY = 0.15f;
    public const float RISE_MIN_TIME = 0.01f;
}
