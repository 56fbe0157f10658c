/*
 * Collects tangent points from an intersection test in three parallel lists, where one index holds
 * a tangent's position and two line indices; RemoveTangent removes from all three together so the
 * indices stay aligned.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes
{
    public struct IntersectionInfo
    {
        public bool bTangent;
        public List<Vertex> lvTangents;
        public List<int> liTangentLinesPart;
        public List<int> liTangentLinesContainer;


        /// <summary>
        /// Needed before use, since a default struct leaves the lists null.
        /// </summary>
        public IntersectionInfo(bool b)
        {
            bTangent = false;
            lvTangents = new List<Vertex>();
            liTangentLinesPart = new List<int>();
            liTangentLinesContainer = new List<int>();
        }

        // removes all tangents with the same position
        public void RemoveTangent(Vertex vTangent, double dPrecision)
        {
            // Walking backwards keeps RemoveAt from shifting entries not yet visited.
            for (int i = lvTangents.Count - 1; i > -1; i--)
            {
                if (vTangent.Equals(lvTangents[i], dPrecision))
                {
                    lvTangents.RemoveAt(i);
                    liTangentLinesPart.RemoveAt(i);
                    liTangentLinesContainer.RemoveAt(i);
                }
            }
        }
    }
}
