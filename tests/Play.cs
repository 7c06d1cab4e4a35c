using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a fresh run of the game: a new game server, no objects, and the statics of
/// the scripts and plugins as a new process has them.
/// </summary>
public static class Play
{
    static GameServer.GameServer _server;

    public static GameServer.GameServer Server
    {
        get { return _server; }
    }

    public static void Fresh()
    {
        if (_server != null)
        {
            _server.Stop();
        }
        _server = new GameServer.GameServer(new Uri(Config.Table["server_url"].ToString()).Port);
        _server.Start();

        Scenes.Register();
        Host.Reset();
        ResetStatics(typeof(Game).Assembly);
        ResetStatics(typeof(PlayMakerFSM).Assembly);
    }

    /// <summary>
    /// A fresh run, with the entrance scene loaded.
    /// </summary>
    public static void Boot()
    {
        Fresh();
        Application.LoadLevel(Config.ENTRANCE_SCENE);
        Host.Frame();
    }

    /// <summary>
    /// A fresh run, logged in, with the Colossal machine waiting for a spin.
    /// </summary>
    public static SlotMachine Machine()
    {
        Boot();
        Until(() => SlotMachine.Instance != null && SlotMachine.Instance.Fsm.ActiveStateName == "Idle");
        return SlotMachine.Instance;
    }

    /// <summary>
    /// Runs the round that was started until the machine and the user status view wait again.
    /// </summary>
    public static void FinishRound(SlotMachine machine)
    {
        Until(() => machine.Fsm.ActiveStateName != "Idle");
        Until(() => machine.Fsm.ActiveStateName == "Idle" && machine.UserStatusView.Fsm.ActiveStateName == "Idle");
    }

    public static void Until(Func<bool> done, float maxSeconds = 30f)
    {
        Assert.True(Host.RunUntil(done, maxSeconds), "timed out");
    }

    /// <summary>
    /// No script threw since the run started.
    /// </summary>
    public static void NoExceptions()
    {
        Assert.DoesNotContain(Host.Logs, line => line.StartsWith("Exception:"));
    }

    /// <summary>
    /// Runs the static initializer's code again (reflection would run it only once per process).
    /// </summary>
    static unsafe void RunInitializer(ConstructorInfo initializer)
    {
        ((delegate*<void>)initializer.MethodHandle.GetFunctionPointer())();
    }

    static void ResetStatics(Assembly assembly)
    {
        foreach (Type type in assembly.GetTypes())
        {
            if (type.ContainsGenericParameters)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            if (type.TypeInitializer != null)
            {
                RunInitializer(type.TypeInitializer);
            }
        }
    }
}
