using System.Collections;
using System.Collections.Generic;
using NumberExtension;

/// <summary>
/// The machines of the player's login answer.
/// </summary>
public class AppMachines
{
    List<AppMachine> _machines = new List<AppMachine>();

    /// <summary>
    /// Null for a machine the server did not name.
    /// </summary>
    public AppMachine FindByName(string machineName)
    {
        return _machines.Find(m => m.Name == machineName);
    }

    public void Fill(ArrayList machines)
    {
        _machines.Clear();
        foreach (Hashtable info in machines)
        {
            _machines.Add(new AppMachine { Name = info["name"].ToString(), Unlocked = (bool)info["unlocked"], FreeSpins = info["free_spins"].ToInt() });
        }
    }
}
