// Part of the engine stand-in: stands in for Unity's LineRenderer. Nothing is drawn; the points
// and colours set are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        /// <summary>
        /// The points of the line, as set.
        /// </summary>
        public List<Vector3> Positions = new List<Vector3>();

        public void SetVertexCount(int count)
        {
            Positions = new List<Vector3>(new Vector3[count]);
        }

        public void SetPosition(int index, Vector3 position)
        {
            Positions[index] = position;
        }

        /// <summary>
        /// The colours at the line's start and end, as set.
        /// </summary>
        public Color StartColor = Color.white;
        public Color EndColor = Color.white;

        public void SetColors(Color start, Color end)
        {
            StartColor = start;
            EndColor = end;
        }
    }
}
