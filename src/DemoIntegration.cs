/*
 * Show builds test geometry and starts two drawings at once. One is a six-point polyline passed
 * through a Hashtable and animated by LineAnimation; the other is three rectangles handed to
 * DrawRectangleMachine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DemoIntegration : MonoBehaviour
{
	public LineAnimation TargetLineAnimation;
	public DrawRectangleMachine TargetRectAnimation;
	public Material TestMaterial;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void Show (GameObject btn)
	{
		#region Data Generate
		// The line zigzags through the rectangles below: (100,200)-(200,300) crosses the first
		// rectangle corner to corner, (300,300)-(400,200) crosses the second and
		// (500,200)-(600,300) crosses the third.
		List<Vector2> testPointList = new List<Vector2> ();
		testPointList.Add (new Vector2 (100f, 200f));
		testPointList.Add (new Vector2 (200f, 300f));
		testPointList.Add (new Vector2 (300f, 300f));
		testPointList.Add (new Vector2 (400f, 200f));
		testPointList.Add (new Vector2 (500f, 200f));
		testPointList.Add (new Vector2 (600f, 300f));
		
		// Each rectangle is four corners in the order (xMin,yMin), (xMin,yMax), (xMax,yMax),
		// (xMax,yMin), and each is 100 by 100.
		List<Vector2> testRectList1 = new List<Vector2> ();
		testRectList1.Add (new Vector2 (100f, 200f));
		testRectList1.Add (new Vector2 (100f, 300f));
		testRectList1.Add (new Vector2 (200f, 300f));
		testRectList1.Add (new Vector2 (200f, 200f)); 
		
		List<Vector2> testRectList2 = new List<Vector2> ();
		testRectList2.Add (new Vector2 (300f, 200f));
		testRectList2.Add (new Vector2 (300f, 300f));
		testRectList2.Add (new Vector2 (400f, 300f));
		testRectList2.Add (new Vector2 (400f, 200f));

		List<Vector2> testRectList3 = new List<Vector2> ();
		testRectList3.Add (new Vector2 (500f, 200f));
		testRectList3.Add (new Vector2 (500f, 300f));
		testRectList3.Add (new Vector2 (600f, 300f));
		testRectList3.Add (new Vector2 (600f, 200f));
		#endregion

		// Hashtable values are boxed, so 2f stays a float and the points go in as a Vector2 array,
		// not a List.
		Hashtable data = new Hashtable () {
			{ "duration", 2f },
			{ "inputPoints", testPointList.ToArray () },
			{ "lineName", "Line" },
			{ "lineMaterial", TestMaterial },
			{ "lineColor", Color.red }
		};

		TargetLineAnimation.Config (data);
		TargetLineAnimation.Play ();

		TargetRectAnimation.Init (0.5f, new List<Vector2>[] { testRectList1, testRectList2, testRectList3 }).Draw ();
	}
}
