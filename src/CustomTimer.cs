using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delayed callbacks by task id, counted in game time by a hidden runner.
/// </summary>
public static class CustomTimer
{
    class Task
    {
        public Action<object> Callback;
        public object Param;
        public float Remain;
    }

    class Runner : MonoBehaviour
    {
        void Update()
        {
            foreach (int taskID in new List<int>(_tasks.Keys))
            {
                Task task;
                if (!_tasks.TryGetValue(taskID, out task))
                {
                    continue;
                }
                task.Remain -= Time.deltaTime;
                if (task.Remain <= 0)
                {
                    _tasks.Remove(taskID);
                    task.Callback(task.Param);
                }
            }
        }
    }

    static Dictionary<int, Task> _tasks = new Dictionary<int, Task>();
    static int _lastTaskID;
    static Runner _runner;

    /// <summary>
    /// Calls back with param after delay seconds; returns the task's id.
    /// </summary>
    public static int Start(Action<object> callback, object param, float delay)
    {
        if (_runner == null)
        {
            _runner = new GameObject("__CustomTimer").AddComponent<Runner>();
        }
        _lastTaskID++;
        _tasks.Add(_lastTaskID, new Task { Callback = callback, Param = param, Remain = delay });
        return _lastTaskID;
    }

    /// <summary>
    /// The task never calls back.
    /// </summary>
    public static void Stop(int taskID)
    {
        _tasks.Remove(taskID);
    }
}
