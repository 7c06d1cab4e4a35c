using System;
using System.Collections;
using System.Text;
using UnityEngine;
using LitJson;
using LitJsonExtension;
using NumberExtension;

/// <summary>
/// The player's data as the game server gives it, and the client of that server: each call posts
/// a JSON object to server_url + call and reads the JSON object it answers.
/// </summary>
public static class AppData
{
    static AppUser _user = new AppUser();
    static AppSettings _settings = new AppSettings();
    static AppMachines _machines = new AppMachines();
    static DateTime _serverTime = DateTime.UtcNow;

    public static AppUser User
    {
        get { return _user; }
    }

    public static AppSettings Settings
    {
        get { return _settings; }
    }

    public static AppMachines Machines
    {
        get { return _machines; }
    }

    /// <summary>
    /// The server's time in its last answer.
    /// </summary>
    public static DateTime ServerTime
    {
        get { return _serverTime; }
    }

    static string ServerUrl
    {
        get { return Config.Table["server_url"].ToString(); }
    }

    /// <summary>
    /// Posts the call; a refused call (an error or an answer with "error") goes to onFail when one
    /// is given, else the answer, as Hashtable/ArrayList values, goes to onSuccess.
    /// </summary>
    public static void Request(string call, Hashtable param, Action<Hashtable> onSuccess, Action<object> onFail)
    {
        Game.Instance.StartCoroutine(Post(call, param, onSuccess, onFail));
    }

    static IEnumerator Post(string call, Hashtable param, Action<Hashtable> onSuccess, Action<object> onFail)
    {
        byte[] body = Encoding.UTF8.GetBytes(JsonMapper.ToJson(param));
        WWW www = new WWW(ServerUrl + call, body);
        yield return www;

        Hashtable answer = null;
        if (!string.IsNullOrEmpty(www.text))
        {
            answer = JsonMapper.ToObject(www.text).ToPlain() as Hashtable;
        }

        if (!string.IsNullOrEmpty(www.error) || answer == null || answer.ContainsKey("error"))
        {
            object reason = answer != null && answer.ContainsKey("error") ? answer["error"] : www.error;
            Debuger.Log("server call " + call + " refused: " + reason);
            if (onFail != null)
            {
                onFail(reason);
            }
            yield break;
        }

        if (answer.ContainsKey("time"))
        {
            _serverTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(answer["time"].ToUlong());
        }
        onSuccess(answer);
    }
}
