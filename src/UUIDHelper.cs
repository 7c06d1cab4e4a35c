using System;
using UnityEngine;

/// <summary>
/// An id made once for this installation and kept in PlayerPrefs.
/// </summary>
public class UUIDHelper
{
    const string KEY = Game.PREFIX_PLAYERPREF + "_UUID";

    public string UUID
    {
        get
        {
            string uuid = PlayerPrefs.GetString(KEY);
            if (uuid == string.Empty)
            {
                uuid = Guid.NewGuid().ToString();
                PlayerPrefs.SetString(KEY, uuid);
            }
            return uuid;
        }
    }
}
