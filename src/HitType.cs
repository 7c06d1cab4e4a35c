/// <summary>
/// What a shot on the range hit: a scoring target, the multiplier, a target that must not be hit,
/// or nothing that counts.
/// </summary>
public enum HitType
{
    general,
    multiple,
    harm,
    miss
}
