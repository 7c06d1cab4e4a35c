/*
 * Replaces the download-then-login flow with a one-time settings load. The first instance's Start
 * initializes settings, then loads NextSceneName if it is not empty and calls Callback if it is
 * set. The static flag makes every later instance skip this.
 */
using UnityEngine;
using System;

public class PreloadAnyScene : Preload
{
    public System.Action Callback;
    public string NextSceneName;
    static bool _inited = false;

    protected override void LoadNextLevel()
    {
        if (NextSceneName != string.Empty)
        {
            Application.LoadLevel(NextSceneName);
        }
        if (Callback != null)
        {
            Callback();
        }

    }

    void Start()
    {
        if (_inited == false)
        {

            AppData.Settings.Init(o => { LoadSettingSuccessCallback(o); LoadNextLevel(); }, null);

            _inited = true;
        }
    }
}
