// Part of the engine stand-in: stands in for Unity's LineRenderer. Nothing is drawn; the points
// set are kept.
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
    }
}
