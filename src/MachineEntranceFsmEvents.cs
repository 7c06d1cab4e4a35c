/// <summary>
/// Event names for a machine-entrance state machine: download progress, click and enter, locked or
/// unlocked status, and lock and unlock requests. Each value equals its constant's name.
/// </summary>
public class MachineEntranceFsmEvents
{
    public const string DOWNLOAD_FINISHED = "DOWNLOAD_FINISHED";
    public const string ENTER_MACHINE = "ENTER_MACHINE";
    public const string ENTRANCE_CLICKED = "ENTRANCE_CLICKED";
    public const string IS_DOWNLOADING = "IS_DOWNLOADING";
    public const string IS_LOCKED = "IS_LOCKED";
    public const string IS_UNLOCKED = "IS_UNLOCKED";        
    public const string UNLOCK_MACHINE = "UNLOCK_MACHINE";
    public const string LOCK = "LOCK";
    public const string UNLOCK = "UNLOCK";
}
