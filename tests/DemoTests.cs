/*
 * Loads each demo scene after a fresh start and checks what it draws or logs. Screen gives the
 * loaded scene two frames to start before anything is clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 11 of 11: the developer demo screens.
/// </summary>
public class DemoTests
{
    static void Screen(string name)
    {
        Play.Fresh();
        Application.LoadLevel(name);
        Host.Frame();
        Host.Frame();
    }

    static List<Vector3> Points(string line)
    {
        return GameObject.Find(line).GetComponent<LineRenderer>().Positions;
    }

    [Fact]
    public void The_line_demo_draws_its_line_through_the_points_over_two_seconds()
    {
        Screen("DrawLineExample");
        Host.Click(GameObject.Find("PlayLineAnimation").GetComponent<Button>());
        // Halfway through the two seconds the line holds 3 or 4 points; after 2.1 s it holds all
        // six.
        Host.Run(1f);
        Assert.InRange(Points("test").Count, 3, 4);
        Host.Run(1.1f);
        Assert.Equal(new List<Vector3> { new Vector3(100, 200), new Vector3(200, 500), new Vector3(300, 300), new Vector3(400, 200), new Vector3(500, 200), new Vector3(600, 300) }, Points("test"));
    }

    [Fact]
    public void The_integration_demo_draws_a_red_line_and_three_rectangles()
    {
        Screen("DemoIntegration");
        Host.Click(GameObject.Find("Show").GetComponent<Button>());
        Host.Run(0.6f);

        Assert.Equal(Color.red, GameObject.Find("Line/Line").GetComponent<LineRenderer>().StartColor);
        // The line shares the material of LineLook's renderer.
        Assert.Same(GameObject.Find("LineLook").GetComponent<Renderer>().material, GameObject.Find("Line/Line").GetComponent<LineRenderer>().material);
        // A rectangle is drawn as a closed path of five points, with its first corner repeated at
        // the end.
        Assert.Equal(new List<Vector3> { new Vector3(300, 200), new Vector3(300, 300), new Vector3(400, 300), new Vector3(400, 200), new Vector3(300, 200) }, Points("Rect1/Rect1"));
        Assert.Equal(5, Points("Rect2/Rect2").Count);
        Assert.InRange(Points("Line/Line").Count, 2, 3);
    }

    [Fact]
    public void Timer_tasks_keep_their_own_delays_and_a_stopped_one_never_fires()
    {
        Screen("CustomTimerTest");
        // Both timers start in the same frame. A logs between 2.9 and 3.1 s, and B by 5.1 s.
        Host.QueueGUIClick("Start callback A in 3s");
        Host.QueueGUIClick("Start callback B in 5s");
        Host.Frame();
        Host.Run(2.9f);
        Assert.DoesNotContain(Host.Logs, line => line.EndsWith("callbackA 3"));
        Host.Run(0.2f);
        Assert.Contains(Host.Logs, line => line.EndsWith("callbackA 3"));
        Host.Run(2f);
        Assert.Contains(Host.Logs, line => line.EndsWith("callbackB 5"));

        Host.QueueGUIClick("Start callback B in 5s");
        Host.Frame();
        // A restarted B stopped one frame later never logs, so after six seconds only the first B
        // line exists.
        Host.QueueGUIClick("Stop callback B");
        Host.Run(6f);
        Assert.Single(Host.Logs.FindAll(line => line.EndsWith("callbackB 5")));
    }
}
