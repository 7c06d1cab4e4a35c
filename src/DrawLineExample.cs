/*
 * Start fills a six-point list once. PlayLineAnimation receives a button object, configures the
 * LineAnimation with duration 2f, a line name and those points, then plays it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DrawLineExample : MonoBehaviour
{
	public LineAnimation TestAnimation;
	private List<Vector2> _testPointList = new List<Vector2> ();

	// Use this for initialization
	void Start ()
	{
		_testPointList.Add (new Vector2 (100f, 200f));
		_testPointList.Add (new Vector2 (200f, 500f));
		_testPointList.Add (new Vector2 (300f, 300f));
		_testPointList.Add (new Vector2 (400f, 200f));
		_testPointList.Add (new Vector2 (500f, 200f));
		_testPointList.Add (new Vector2 (600f, 300f));
	}

	void PlayLineAnimation (GameObject btn)
	{
		var data = new Hashtable ();
		data.Add ("duration", 2f);
		// ToArray copies the list on each call; if this ran before Start, the array would be
		// empty.
		data.Add ("inputPoints", _testPointList.ToArray ());
		data.Add ("lineName", "test");
		TestAnimation.Config (data);
		TestAnimation.Play ();
	}
}
