/*
 * Three stacked OnGUI buttons, at y 0, 30 and 60, drive CustomTimer by hand: two of them schedule
 * logging callbacks, and the third cancels callback B by the ID that Start returned. Each press
 * logs the current time, so it can be compared with the time the callback later logs.
 */
using UnityEngine;
using System;
using DateTimeExtension;
public class CustomTimerTest : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recent B task ID: it is 0 until B is first started, and starting B again
    /// overwrites it.
    /// </summary>
    int _callbackBTaskID;

    private void CallbackA(object obj)
    {
        Debuger.Log("now time " + DateTime.Now.TotalSeconds() + "callbackA " + obj.ToString());
    }

    private void CallbackB(object obj)
    {
        Debuger.Log("now time " + DateTime.Now.TotalSeconds() +  "callbackB " + obj.ToString());
    }
    
    void Start()
    {

    }

    void Update()
    {

    }

    void OnGUI()
    {
        if(GUI.Button(new Rect(0f, 0f, 200f, 30f), "Start callback A in 3s"))
        {
            Debuger.Log("now time " + DateTime.Now.TotalSeconds());
            CustomTimer.Start(CallbackA, 3, 3f);
        }

        if (GUI.Button(new Rect(0f, 30f, 200f, 30f), "Start callback B in 5s"))
        {
            Debuger.Log("now time " + DateTime.Now.TotalSeconds());
            _callbackBTaskID = CustomTimer.Start(CallbackB, 5, 5f);
        }

        if (GUI.Button(new Rect(0f, 60f, 200f, 30f), "Stop callback B"))
        {
            Debuger.Log("now time " + DateTime.Now.TotalSeconds());
            CustomTimer.Stop(_callbackBTaskID);
           
        }

    }
}
