/*
 * Sorts vectors by length in ascending order; the comparer uses GetMagnitude and reports equal
 * lengths as 0.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes 
{
	public class VectorList
	{
		public VectorList()
		{
		}

		/// <summary>
		/// Orders the vectors according to distance from "origo" vertex
		/// </summary>
		/// <param name="lvectorIntersections"></param>
		public static void OrderVectors(ref List<Vector> lvectorIntersections)
		{
			for (int i = 0; i < lvectorIntersections.Count; i++)
			{
				lvectorIntersections.Sort(CompareVector);
			}
		}

		public static int CompareVector(Vector vectorOne, Vector vectorTwo)
		{
			if(vectorOne.GetMagnitude() > vectorTwo.GetMagnitude() )
			{
				return 1;
			}
			if(vectorTwo.GetMagnitude() > vectorOne.GetMagnitude() )
			{
				return -1;
			}
			return 0;
		
		}
	}
}
