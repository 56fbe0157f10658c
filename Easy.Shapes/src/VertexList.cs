/*
 * Provides static helpers over List<Vertex>: tolerance-based index searches, duplicate detection
 * and an exact ordering by Y then X.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes 
{
	/// <summary>
	/// Summary description for VertexList.
	/// </summary>
	public class VertexList : List<VertexList>
	{
		#region constructors

		public VertexList()
		{
        }
		#endregion
			#region methods
		/// <summary>
		/// Appends every index whose vertex lies within dPrecision of v, resuming after each hit.
		/// The list is not cleared, so the returned count includes any indexes already present. For
		/// example, [(0,0),(5,5),(0,0.00001)] with v = (0,0) and precision 0.001 adds 0 and 2.
		/// </summary>
		public static int IndexesOf(List<Vertex> lv, Vertex v, double dPrecision, ref List<int> liIndexes)
        {

            int iStartIndex = 0;
            int iPos;
            do
            {
                iPos = IndexOf(lv, v, iStartIndex, dPrecision);
                if (iPos != -1)
                    liIndexes.Add(iPos);
                iStartIndex = iPos + 1;
            }
            while (iPos != -1);
            return liIndexes.Count;
        }

        public static int IndexOf(List<Vertex> lv, Vertex v, double dPrecision)
        {
            int iStartIndex = 0;
            return IndexOf(lv, v, iStartIndex, dPrecision);
        }
        public static int IndexOf(List<Vertex> lv, Vertex v, int iStart, double dPrecision)
        {
            for (int i = iStart; i < lv.Count; i++)
            {
                if (v.Equals(lv[i],dPrecision))
                    return i;
            }
            return -1;
        }

		/// <summary>
		/// Records only later matches, never the first occurrence, and skips vertices already
		/// recorded. For [A, B, A', A''], where the primed vertices lie within precision of A, the
		/// result is indexes 2 and 3 with a count of 2.
		/// </summary>
		public static int GetDoubles(double dPrecision, List<Vertex> lv, ref List<int> liDoubleIndexes)
		{
            int iStartIndex = 0;
            
            liDoubleIndexes.Clear();
			for(int i = 0;i < lv.Count;i++)
			{
                if (liDoubleIndexes.IndexOf(i) == -1)
                {
                    Vertex avertexCurrent = lv[i];
                    iStartIndex = i + 1;
                    int iPos;
                    do
                    {
                        iPos = IndexOf(lv, avertexCurrent, iStartIndex, dPrecision);
                        if (iPos != -1)
                            liDoubleIndexes.Add(iPos);
                        iStartIndex = iPos + 1;
                    }
                    while (iPos != -1);
                }
			}
			return liDoubleIndexes.Count;
		}
		public static void OrderVertices(ref List<Vertex> lvIntersections)
		{
			for(int j = 0;j < lvIntersections.Count;j++)
			{
				lvIntersections.Sort(CompareVertex);
			}
		}
		/// <summary>
		/// Compares exactly, without tolerance, ordering first by ascending Y and then by ascending
		/// X.
		/// </summary>
		public static int CompareVertex(Vertex vOne, Vertex vTwo)
		{
			if(vOne.Y < vTwo.Y)
			{
				return -1;
			}
			else if(vOne.Y > vTwo.Y)
			{
				return 1;
			}
			else
			{
				if(vOne.X <  vTwo.X)
				{
					return -1;
				}
				else if(vOne.X > vTwo.X)
				{
					return 1;
				}
				else
					return 0;
			}
		}
		#endregion
    }
}
