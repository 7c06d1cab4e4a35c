/// <summary>
/// One machine from the login answer: its name, whether it is unlocked, and its free spins.
/// </summary>
public class AppMachine
{
    public string Name;
    public bool Unlocked;
    public int FreeSpins;
}
