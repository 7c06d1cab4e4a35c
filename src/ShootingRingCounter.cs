/// <summary>
/// The rings of a shooting target: ring 10 is the middle, each ring further out is RING_WIDTH
/// pixels wider, and outside ring 7 a hit is on no ring.
/// </summary>
public class ShootingRingCounter
{
    const int MAX_RING = 10;
    const int MIN_RING = 7;
    const float RING_WIDTH = 20f;

    /// <summary>
    /// The ring of a hit at this distance (in target texture pixels) from the centre, or 0.
    /// </summary>
    public int ResultRingCount(float distance)
    {
        int ring = MAX_RING - (int)(distance / RING_WIDTH);
        return ring >= MIN_RING ? ring : 0;
    }
}
