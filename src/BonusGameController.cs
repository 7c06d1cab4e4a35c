using UnityEngine;

public static class BonusGameController
{
    static GameObject _bonusGameRoot;
    static ulong _betUnit;

    /// <summary>
    /// Puts the bonus game root of that name in the scene and keeps it, with the bet unit its wins
    /// are counted in.
    /// </summary>
    public static void EnterBonusGame(string bonusGameRootName, ulong betUnit)
    {
        GameObject prefab = Game.Instance.AssetManager.LoadPrefab(bonusGameRootName);
        DebugUtils.Assert(prefab != null, string.Format("bonus game root {0} not exist!", bonusGameRootName));

        Debuger.Log("EnterBonusGame " + bonusGameRootName + ", bet unit " + betUnit);
        _bonusGameRoot = Object.Instantiate(prefab) as GameObject;
        _betUnit = betUnit;
    }

    /// <summary>
    /// Whatever ends a bonus round calls this: the root goes and the machine goes on.
    /// </summary>
    public static void ExitBonusGame()
    {
        Debuger.Log("ExitBonusGame " + _bonusGameRoot.name);
        Object.Destroy(_bonusGameRoot);
        _bonusGameRoot = null;
        SlotMachine.OnBonusGameExited();
    }
}
