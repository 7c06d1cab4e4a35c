using System;
using System.Collections;
using UnityEngine;
using NumberExtension;

/// <summary>
/// The logged-in player, filled from the server's login answer.
/// </summary>
public class AppUser
{
    const string FACEBOOK_KEY = Game.PREFIX_PLAYERPREF + "_HasLoggedFacebook";

    public string Name;
    public string player_id;
    public string avatar;
    public ulong coins;
    public int gems;
    public int level;
    public ulong exp;

    bool _isAuthLoginIn;

    /// <summary>
    /// Remembered on the device: the player has logged in by Facebook before.
    /// </summary>
    public bool HasLoggedFacebook
    {
        get { return PlayerPrefsExtension.GetBool(FACEBOOK_KEY, false); }
        set { PlayerPrefsExtension.SetBool(FACEBOOK_KEY, value); }
    }

    /// <summary>
    /// The current login is bound to Facebook.
    /// </summary>
    public bool IsAuthLoginIn
    {
        get { return _isAuthLoginIn; }
    }

    public void Login(Hashtable param, Action<object> onSuccess, Action<object> onFail)
    {
        AppData.Request("login", param, answer => { Fill(answer); onSuccess(answer); }, onFail);
    }

    public void BindFacebook(Hashtable param, Action<object> onSuccess, Action<object> onFail)
    {
        AppData.Request("bind_facebook", param, answer => { Fill(answer); onSuccess(answer); }, onFail);
    }

    /// <summary>
    /// Takes the user of a server answer, and the machines when the answer names them.
    /// </summary>
    public void Fill(Hashtable answer)
    {
        var user = answer["user"] as Hashtable;
        Name = user["name"].ToString();
        player_id = user["player_id"].ToString();
        avatar = user["avatar"].ToString();
        coins = user["coins"].ToUlong();
        gems = user["gems"].ToInt();
        level = user["level"].ToInt();
        exp = user["exp"].ToUlong();
        _isAuthLoginIn = (bool)user["facebook"];

        if (answer.ContainsKey("machines"))
        {
            AppData.Machines.Fill(answer["machines"] as ArrayList);
        }
    }
}
