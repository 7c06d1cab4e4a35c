/// <summary>
/// The drawing of a Colossal pay line.
/// </summary>
public enum LineType
{
    UP_W,
    UP_WE,
    DOWN_W,
    DOWN_HI_WE,
    DOWN_PEAK_W,
    DOWN_WAVE_W,
    LEFT_PEAK_W,
    LEFT_STAIRS_W,
    LEFT_WAVE_W
}
