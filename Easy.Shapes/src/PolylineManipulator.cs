using System;
using Mathematics;
using System.Collections.Generic;

namespace Easy.Shapes
{
	/// <summary>
	/// Simplifies pl in place. The first-to-last segment keeps its farthest interior point while
	/// that point is beyond tolerance, and then both halves are tested again.
	/// </summary>
	public class PolylineManipulator
	{
		// For the iterative simplification
		int index;
		/// <summary>
		/// index is the stack top and end stays -1, so the stack is empty once index drops to end.
		/// end1 and end2 hold each pending segment.
		/// </summary>
		int end;
		List<int> end1 = new List<int>();
		List<int> end2 = new List<int>();
		List<bool> cpParticipation = new List<bool>();

		public PolylineManipulator()
		{

		}

		#region SimplifyThroughPoints

		/// <summary>
		/// Simplify a polygon through iterative search
		/// </summary>
		public void SimplifyThroughPoints(double dTolerance, bool bOutside, ref Polyline pl)
		{
			int start;
			int end;
			double dx;
			double dy;
			double maxDistance;
			double dTempDist;
			// These locals hide the fields of the same names; getPair and isIndexListEmpty always
			// use the fields.
			int index = -1;
			Polyline pOutput = new Polyline();
			Polyline pFrom = null;

			if (bOutside)
			{	// Compare later
				// Copied before the closing point is removed, so PlaceLinesOutside sees the whole
				// original.
				pFrom = (Polyline)pl.Clone();
			}

			// Remember if the polyline is closed
			bool bClosed = pl.IsClosed();
			if (bClosed)
			{	// Temporarily remove the last point
				// The closing point repeats the first, so dropping it lets the first-to-last pair
				// cover each distinct point once.
				pl.RemoveAt(pl.Count - 1);
			}
			// With fewer than 3 points there is nothing to drop, so only the closing point is
			// restored.
			if (pl.Count < 3)
			{	// No iterative calculations possible for this polyline
				if (bClosed)
				{
					pl.Close();
				}
				return;
			}

			// Preload the lists and initialize printing vars.
			Initilyze(pl);

			// Squared because every distance below is compared squared.
			dTolerance *= dTolerance;

			// Continue iteratively, each time returning to centerPoints() from where you
			// can find a greatest distance
			while (!isIndexListEmpty())
			{
				// Get the most recent entries of the end-points of a segment of the polygon as the 
				// one making up the polygon 
				getPair(out start, out end);
				// A pair of start and end points was obtained - find normal distance from start-end
				// points to all points lying between the pair
				maxDistance = 0;
				// vertex positions of start point
				double x0 = pl[start].X;
				double y0 = pl[start].Y;
				// relative positions of end point to start point
				dx = pl[end].X - x0;
				dy = pl[end].Y - y0;
				if (dx != 0 || dy != 0)
				{
					for (int k = start + 1; k < end; k++)
					{
						// This equals the perpendicular distance times the segment length.
						// Example: start (0,0), end (4,0) and point (2,3) give 12, and 12*12/16 =
						// 9 = 3*3.
						dTempDist = Math.Abs((y0 - pl[k].Y) * dx - (x0 - pl[k].X) * dy);
						if (dTempDist > maxDistance)
						{
							maxDistance = dTempDist;
							index = k;
						}
					}
					// the farthest distance evaluated needs to be adjusted with respect to the hypotenuse of the segment
					maxDistance = maxDistance * maxDistance / (dx * dx + dy * dy);

					// Enable auto-tolerance: use the first longest line as a base for the tollerance
					if (dTolerance == 0)
					{
						// Only taken when 0 is passed in. The value stays for later segments
						// unless this first distance was 0.
						dTolerance = (maxDistance * maxDistance) / 10000000000;
					}
				}
				else
				{	// the pair has no distance between them: measure the points between them from the start point
					// Start and end coincide, so the squared distance from that point is used; it
					// still compares with the squared tolerance.
					for (int k = start + 1; k < end; k++)
					{
						dTempDist = (pl[k].X - x0) * (pl[k].X - x0) + (pl[k].Y - y0) * (pl[k].Y - y0);
						if (dTempDist > maxDistance)
						{
							maxDistance = dTempDist;
							index = k;
						}
					}
				}
				// now that you have the most distant point, you decide if it falls out of tolerance or should be 
				// kept. It should only be kept if the distance to it is more than allowed by tolerance level.
				if (dTolerance != 0 && maxDistance > dTolerance)
				{
					// subdivide and re-evaluate the segments joining more-tolerant points
					cpParticipation[index] = true;
					// The second half is popped first, but output order is unaffected because
					// survivors are collected by position.
					centerPointsCantSimplify(start, index);
					centerPointsCantSimplify(index, end);
				}
			}
			// now all relevant points are identified and specified in terms of an increasing coordinate number
			for (int result = 0; result < cpParticipation.Count; result++)
			{
				if (cpParticipation[result])
				{
					// Cloned because pl is cleared before the output is copied back.
					pOutput.Add((Vertex)pl[result].Clone());
				}
			}
			// Restore to closed
			if (bClosed)
			{
				pOutput.Close();
			}
			// Make it parallel to it's former self
			if (bOutside)
			{
				PlaceLinesOutside(pFrom, ref pOutput);
			}

			// Copy back
			pl.Clear();
			pl.AddRange(pOutput);
		}

		/// <summary>
		/// Get the most recent pair of end-points
		/// </summary>
		/// <param name="a">First vertex</param>
		/// <param name="b">Last vertex</param>
		private void getPair(out int a, out int b)
		{
			a = end1[index];
			b = end2[index];
			index--;
		}
		
		/// <summary>
		/// Initialize this polyline
		/// </summary>
		/// <param name="pl">Polyline this class instance will be used for</param>
		private void Initilyze(Polyline pl)
		{
			// Sized to the point count. Pending segments never share interior points and each has
			// at least one, so the stack never outgrows the lists.
			cpParticipation.Clear();
			end1.Clear();
			end2.Clear();
			for (int i = 0; i < pl.Count; i++)
			{
				cpParticipation.Add(false);
			}
			for (int i = 0; i < pl.Count; i++)
			{
				end1.Add(0);
			}
			for (int i = 0; i < pl.Count; i++)
			{
				end2.Add(0);
			}
			index = 0;
			end = index - 1;
			end1[index] = 0;
			end2[index] = pl.Count - 1;
			// Both endpoints are always kept.
			cpParticipation[0] = true;
			cpParticipation[pl.Count - 1] = true;
		}

		// true if no more pairs to process
		private bool isIndexListEmpty()
		{
			return (index <= end);
		}

		// The points and their pairing
		private void centerPointsCantSimplify(int firstpt, int lastpt)
		{
			// A segment without interior points has nothing to test and is not pushed.
			if (lastpt - firstpt > 1)
			{
				index = index + 1;
				end1[index] = firstpt;
				end2[index] = lastpt;
			}
		}

		#endregion

		#region PlaceLinesOutside

		/// <summary>
		/// Vervang de lijnen in pl zodat ze buiten de polyline komen te liggen
		/// Gebruik de originele polyline om de offset aan te passen
		/// </summary>
		public void PlaceLinesOutside(Polyline plOriginal, ref Polyline pl)
		{
			// Each segment is shifted by the vector from its foot to the farthest original point
			// between its ends that pl.IsInside reports outside.
			Line line = new Line();
			Vertex v1;
			Vertex v2;
			Vertex v3;
			Vertex vMax;
			Vertex v;
			Vertex vNearest;
			int iFrom;
			int iTo;
			double dDistance;
			double dMinDistance;
			Vector vTranslate;
			List<Vector> vectors = new List<Vector>();
			Polyline plResult = new Polyline();
			Vector v12 = new Vector();

			vMax = null;
			v = null;

			// Tussenliggende punten lijn plaatsen, verplaatsingsvector bepalen
			for (int i = 0; i < pl.Count - 1; i++)
			{	// For each line
				v2 = pl[i];
				v3 = pl[i + 1];
				iFrom = plOriginal.GetFirstMatchingPoint(v2);
				iTo = plOriginal.GetFirstMatchingPoint(v3);
				line.Set(v2, v3);
				
				// For all points on the original that lie indie of the lines, place the parallel closer
				dMinDistance = double.MinValue;
				vMax = null;
				v = null;
				for (int a = iFrom + 1; a < iTo; a++)
				{	// For each point, wthin the process line margin, find out whether placing this line is closer
					v1 = plOriginal[a];
					if (!pl.IsInside(v1))
					{
						line.GetPerpendicular(v1, out vNearest);
						dDistance = v1.DistanceTo(vNearest);
						// With >=, a later point at equal distance wins.
						if (dDistance >= dMinDistance)
						{
							vMax = vNearest;
							v = v1;
							dMinDistance = dDistance;

						}
					}
				}
				// Get the vector to offset the vertexes
				vTranslate = new Vector();
				// A zero vector by default, so the segment stays put when no point qualifies.
				vTranslate.Set(Vertex.Origin);
				if (vMax != null && v != null)
				{
					vTranslate.Set(vMax, v);
				}
				vectors.Add(vTranslate);
				if (vTranslate.GetLength() > v12.GetLength())
				{
					v12 = vTranslate;
				}
			}

			// Empty when pl has fewer than 2 points, in which case pl is left unchanged.
			if (vectors.Count > 0)
			{
				// Copy the Vertexes to the resultant polyline
				int iFrom2;
				// Each segment gets its own two copies so neighbours can move apart. Example: 5
				// vertices give 4 vectors but 3 copied segments, and Close joins the last back to
				// the first.
				for (int a = 0; a < pl.Count - 2; a++)
				{
					plResult.Add((Vertex)pl[a].Clone());
					plResult.Add((Vertex)pl[a + 1].Clone());
				}

				// Offset all the vertices to the corresponding vector
				for (int a = 0; a < vectors.Count - 1; a++)
				{
					// Vector a moves copies 2a and 2a+1.
					iFrom2 = a * 2;
					plResult[iFrom2].Translate(vectors[a]);
					plResult[iFrom2 + 1].Translate(vectors[a]);
				}

				// Copy to pl
				pl.Clear();
				pl.AddRange(plResult);
				pl.Close();
			}
		}

		#endregion
	}
}
