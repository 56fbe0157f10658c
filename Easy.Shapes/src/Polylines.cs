/*
 * Holds a list of polylines and treats the last one as the polygon being built: AddPolygon starts
 * a new one, and the point methods read, add or remove vertices of that last polyline only.
 * GetOuterPolyline and GetOuterPolylineTest derive an outline in fixed stages. GetIsInnerBool
 * flags polylines reported inside another, and GetOuterLineLists turns the rest into LineLists.
 * GetSplitOuterLineListsWithInner cuts every segment at its crossings with the other lists, and
 * RemoveLinesFromSuperimposedPolylines drops segments covered by or lying on another list. The
 * survivors are then rebuilt into closed vertex sequences by GetPolyline.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes 
{
	/// <summary>
	/// Summary description for Polylines.
	/// </summary>
    [System.Serializable]
    public class Polylines : List<Polyline>, System.ICloneable
	{
		public  Polylines()
		{
		}

		/// <summary>
		/// Writes the extremes of every vertex of every polyline into the two vertices passed in,
		/// which must be non-null because Set is called on them. With no vertices at all, the box
		/// comes back inverted: lower-left is (MaxValue, MaxValue) and upper-right is (MinValue,
		/// MinValue).
		/// </summary>
		public void GetBoundingBox(ref Vertex vLowerLeft, ref Vertex vUpperRight)
		{
			Polyline pline;
			double dMinX = double.MaxValue;
			double dMaxX = double.MinValue;
			double dMinY = double.MaxValue;
			double dMaxY = double.MinValue;
			for(int i = 0; i < Count; i++)
			{
				pline = this[i];
				for(int j = 0; j < pline.Count; j++)
				{
					if(pline[j].X < dMinX)
						dMinX = pline[j].X;
					if(pline[j].X > dMaxX)
						dMaxX = pline[j].X;
					if(pline[j].Y < dMinY)
						dMinY = pline[j].Y;
					if(pline[j].Y > dMaxY)
						dMaxY = pline[j].Y;
				}
			}
			vLowerLeft.Set(dMinX, dMinY);
			vUpperRight.Set(dMaxX, dMaxY);
		}

		/// <summary>
		/// Counts only the last polyline's vertices and returns -1 when there is no polyline, so -1
		/// means "no polygon" while 0 means "empty polygon".
		/// </summary>
		public int GetNumberOfPoints()
		{
			Polyline pline = GetLastPolyGon();
			if(pline == null)
				return -1;
			return pline.Count;
		}

		/// <summary>
		/// On success v2 is pointed at the stored vertex object itself, so changing it changes the
		/// polyline. Out-of-range indexes, including the -1 and -2 produced by GetLastPointAdded on
		/// an empty or missing polygon, return false and leave v2 untouched.
		/// </summary>
		public bool GetPoint(int i, ref Vertex v2)
		{
			Polyline pline = GetLastPolyGon();
			if(pline == null)
				return false;

			if(i < 0 || i >= pline.Count)
				return false;
			v2 = pline[i];
			return true;
		}

		public bool GetFirstPoint(ref Vertex v2)
		{
			return GetPoint(0, ref v2);
		}
		public bool GetLastPointAdded(ref Vertex v2)
		{
			return GetPoint(GetNumberOfPoints() - 1, ref v2);
		}

		/// <summary>
		/// Always returns true, and the new polyline becomes the target of all later point
		/// operations.
		/// </summary>
		public bool AddPolygon(List<Vertex> lv)
		{
			Polyline pline = new Polyline();
			pline.AddRange(lv);
			Add(pline);
			return true;
		}
		
		public bool AddPolygon()
		{
			Polyline pline = new Polyline();
			Add(pline);
			return true;
		}

		public Polyline GetLastPolyGon()
		{
			int iLast = Count - 1;
			if(iLast < 0)
				return null;
			return this[iLast];
		}

		/// <summary>
		/// Returns false, removing nothing, when there is no polyline or the last one is empty.
		/// </summary>
		public bool RemoveLastAddedPoint()
		{
			Polyline pline = GetLastPolyGon();
			if(pline == null)
				return false;

			if(pline.Count < 1)
				return false;
			pline.RemoveAt(pline.Count - 1);
			return true;

		}
		/// <summary>
		/// Stores a clone, so later changes to the caller's v2 do not move the stored point.
		/// Without any polyline, nothing is stored and the result is false; AddPolygon must be
		/// called first.
		/// </summary>
		public bool AddPointToLastPolygon(Vertex v2)
		{
			Polyline pline;
			Vertex newPoint = new Vertex();
			newPoint = (Vertex)v2.Clone();
			
			pline = GetLastPolyGon();
			if(pline == null)
				return false;
			
			pline.Add(newPoint);
			return true;
		}

        /// <summary>
        /// Produces one flag per polyline, aligned with this list's indexes. Polyline i is flagged
        /// as soon as some other polyline j reports true from this[j].IsInside(this[i]); the inner
        /// loop stops at the first such j. The cost is quadratic in Count.
        /// </summary>
        private void GetIsInnerBool(out bool[] llInner)
        {
            llInner = new bool[Count];
            bool bIsInner;
            for (int i = 0; i < llInner.Length; i++)
            {
                llInner[i] = false;
            }
            for (int i = 0; i < Count; i++)
            {
                bIsInner = false;
                for (int j = 0; !bIsInner && j < Count; j++)
                {
                    if (i != j && !llInner[i])
                    {
                        bIsInner = this[j].IsInside(this[i]);
                    }
                }
                llInner[i] = false;
                if (bIsInner)
                {
                    llInner[i] = true;
                }
            }
        }

        /// <summary>
        /// The result holds only unflagged polylines, so its indexes do not match this list's
        /// indexes once any polyline is flagged.
        /// </summary>
        private void GetOuterLineLists(out List<LineList> llllOuter)
        {
            llllOuter = new List<LineList>();


            LineList l;


            bool[] llInner;
            GetIsInnerBool(out llInner);
            for (int i = 0; i < Count; i++)
            {
                if (!llInner[i])
                {
                    l = new LineList();
                    this[i].GetLines(ref l);
                    llllOuter.Add(l);
                }
            }
        }

        /// <summary>
        /// Returns clones of the unflagged polylines, so editing the result leaves this collection
        /// unchanged.
        /// </summary>
        public Polylines GetFilteredOutInnerPolygons()
        {
            bool[] llInner;
            Polylines plsFilteredOut = new Polylines();

            GetIsInnerBool(out llInner);
            for (int i = 0; i < Count; i++)
            {
                if (!llInner[i])
                {
                    plsFilteredOut.Add((Polyline)this[i].Clone());
                }
            }
            return plsFilteredOut;
        }

        /// <summary>
        /// cutting outer into seperate linesegments and if the " inner " linelist forms part of the linesegment, the line segment will be cut into sections
        /// </summary>
        /// <param name="llllOuter">outer boundary of polylines</param>
        /// <param name="llllOuterLines">sorted according to indices in parameter "llllOuter"</param>
        private void GetSplitOuterLineListsWithInner(List<LineList> llllOuter, out List<LineList> llllOuterLines)
        {
            LineList ll1;
            Line l01 = null;
            List<Vertex> lvIntersection1;
            List<Vertex> lvIntersection2 = new List<Vertex>();
            llllOuterLines = new List<LineList>();

            // Output list i always corresponds to input list i, even when it ends up empty,
            // because later stages compare lists by index.
            for (int i = 0; i < llllOuter.Count; i++)
            {
                ll1 = llllOuter[i];
                llllOuterLines.Add(new LineList());

                for (int j = 0; j < ll1.Count; j++)
                {
                    l01 = ll1[j];

                    // The intersection buffer is shared across segments and must be cleared per
                    // segment; otherwise crossings of an earlier segment would split this one.
                    lvIntersection2.Clear();
                    for (int k = 0; k < llllOuter.Count; k++)
                    {
                        if (k != i && GetNewIntersections(l01, llllOuter[k], out lvIntersection1))
                        {
                            lvIntersection2.AddRange(lvIntersection1);
                        }

                    }

                    // A segment with no crossing against any other list is kept whole.
                    if (lvIntersection2.Count == 0)
                    {
                        llllOuterLines[i].Add(l01);
                        continue;
                    }

                    // Sorting the crossings by distance from the segment start makes the pieces
                    // run in order. For example, segment (0,0)-(10,0) with crossings (7,0) and
                    // (3,0) becomes (0,0)-(3,0), (3,0)-(7,0) and (7,0)-(10,0).
                    OrderVertices(l01, ref lvIntersection2);
                    llllOuterLines[i].Add(new Line(l01.Start, lvIntersection2[0]));
                    for (int k = 0; k < lvIntersection2.Count - 1; k++)
                    {

                        llllOuterLines[i].Add(new Line(lvIntersection2[k], lvIntersection2[k + 1]));
                    }
                    llllOuterLines[i].Add(new Line(lvIntersection2[lvIntersection2.Count - 1], l01.End));
                }
            }
        }

        /// <summary>
        /// Runs the same stages as GetOuterPolyline but skips chaining, giving one polyline per
        /// outer list built from its surviving segments in their stored order.
        /// </summary>
        public Polylines GetOuterPolylineTest()
        {
            List<LineList> llllOuter;
            List<LineList> llllOuterLines;

            Polylines plsOuter = new Polylines();

            GetOuterLineLists(out llllOuter);
            GetSplitOuterLineListsWithInner(llllOuter, out llllOuterLines);
            RemoveLinesFromSuperimposedPolylines(ref llllOuterLines);

            for (int i = 0; i < llllOuterLines.Count; i++)
            {
                plsOuter.Add(GetPolyline(llllOuterLines[i]));
            }


            return plsOuter;
        }




        /// <summary>
        /// result = polyline with the outer edge of the polylines
        /// </summary>
        public Polyline GetOuterPolyline()
        {
            List<LineList> llllOuter;
            List<LineList> llllOuterLineSegments;
            LineList llFiltered1 = new LineList();
            LineList llFiltered2 = new LineList();

            Line l01 = null;

            Line lOverlappingLine;
            int iOverlappingLine;
            Polyline plOuter = new Polyline();

            // The order matters: splitting must come before removal so that only the pieces of a
            // segment lying inside another outline are discarded, not the whole segment.
            GetOuterLineLists(out llllOuter);
            GetSplitOuterLineListsWithInner(llllOuter, out llllOuterLineSegments);
            RemoveLinesFromSuperimposedPolylines(ref llllOuterLineSegments);

            for (int i = 0; i < llllOuterLineSegments.Count; i++)
                llFiltered1.AddRange(llllOuterLineSegments[i]);

            // The first surviving segment seeds the chain. If nothing survives, l01 stays null,
            // GetOverlappingLine finds an empty pool and returns false, and the result is an empty
            // polyline.
            if (llFiltered1.Count > 0)
            {
                l01 = llFiltered1[0];
                llFiltered2.Add(l01);
                llFiltered1.RemoveAt(0);
            }

            // Each step takes the first pooled segment that touches the last chained one at any
            // end and removes it from the pool, so no segment is used twice. Segments not
            // reachable from the seed are left out, so only one connected loop is returned.
            while (GetOverlappingLine(l01, llFiltered1, out iOverlappingLine))
            {
                lOverlappingLine = llFiltered1[iOverlappingLine];
                llFiltered2.Add(lOverlappingLine);
                llFiltered1.RemoveAt(iOverlappingLine);
                l01 = lOverlappingLine;
            }
            plOuter = GetPolyline(llFiltered2);


            return plOuter;
        }

        /// <summary>
        /// Matches any of the four endpoint pairings within 0.0001 and returns the first matching
        /// index. Entries that Line.Equals reports equal to l are skipped. When none match, the
        /// index is -1 and the result is false.
        /// </summary>
        private bool GetOverlappingLine(Line l, LineList lladdl, out int indexOfOverlappingLine)
        {
            indexOfOverlappingLine = -1;
            for (int i = 0; indexOfOverlappingLine == -1 && i < lladdl.Count; i++)
            {
                if (!l.Equals(lladdl[i]))
                {
                    /* head to head*/
                    if (l.Start.Equals(lladdl[i].Start, 0.0001))
                    {
                        indexOfOverlappingLine = i;
                    }
                    else if (l.Start.Equals(lladdl[i].End, 0.0001))
                    {
                        indexOfOverlappingLine = i;
                    }
                    else if (l.End.Equals(lladdl[i].Start, 0.0001))
                    {
                        indexOfOverlappingLine = i;
                    }
                    else if (l.End.Equals(lladdl[i].End, 0.0001))
                    {
                        indexOfOverlappingLine = i;
                    }
                }
            }



            return indexOfOverlappingLine != -1;
        }

        /// <summary>
        /// Works like a selection sort by distance from the segment start. The reference point
        /// stays fixed at l01.Start, so the list ends up in ascending distance, with ties kept in
        /// their earlier order.
        /// </summary>
        private void OrderVertices(Line l01, ref List<Vertex> lvOrdered)
        {
            List<Vertex> lvRecycle = new List<Vertex>();
            Vertex vrefStart = l01.Start;
            int indexOfNextClosestToStart;
            while (lvOrdered.Count > 0)
            {
                GetIndexOfClosestVertexByStart(vrefStart, lvOrdered, out indexOfNextClosestToStart);
                lvRecycle.Add(lvOrdered[indexOfNextClosestToStart]);
                lvOrdered.RemoveAt(indexOfNextClosestToStart);
            }
            lvOrdered.AddRange(lvRecycle);
        }




        /// <summary>
        /// Finds the vertex in the list that is closest to a certain start point
        /// </summary>
        private void GetIndexOfClosestVertexByStart(Vertex vStart, List<Vertex> lv, out int  iClosestVertexIndex)
        {
            // Returns -1 for an empty list. The strict comparison keeps the first of several
            // equally close vertices.
            double distanceLastVertex;
            double distanceClosestVertex = double.MaxValue;
            iClosestVertexIndex = -1;
            if (lv.Count < 1)
                return;
            for (int i = 0; i < lv.Count; i++)
            {
                distanceLastVertex = vStart.DistanceTo(lv[i]);
                if(distanceLastVertex < distanceClosestVertex)
                {
                    iClosestVertexIndex = i;
                    distanceClosestVertex = distanceLastVertex;
                }
            }
            return;

        }

        /// <summary>
        /// Checks if the point lies on any of the lines of the LineList
        /// </summary>
        private bool IsPointOnTheLineOfABoundary(Vertex v, LineList lBoundary)
        {
            bool bRemove = false;
            for (int i = 0; !bRemove && i < lBoundary.Count; i++)
            {
                if (lBoundary[i].IsPointOnLine(v, 0.0001))
                {
                    bRemove = true;
                }
            }
            return bRemove;
        }

        /// <summary>
        /// Get a Polyline with the vertexes given in lline
        /// </summary>
        private Polyline GetPolyline(LineList lLine)
        {
            Polyline plResult = new Polyline();
            if (lLine.Count < 1)
                return plResult;
            int iNext;
            for (int i = 0; i < lLine.Count; i++)
            {
                if (i != lLine.Count-1)
                    iNext = i + 1;
                else
                    iNext = 0;

                if(!lLine[iNext].IsConnected(lLine[i].Start))
                {
                    plResult.Add(lLine[i].Start);
                }
                
                if (!lLine[iNext].IsConnected(lLine[i].End))
                {
                    plResult.Add(lLine[i].End);
                }
                
            }
            if(plResult.Count > 0)
                plResult.Add((Vertex)plResult[0].Clone());
            return plResult;
        }




        /// <summary>
        /// Removes the lines that are overlapped by another polyline or that lie on another polyline
        /// </summary>
        private void RemoveLinesFromSuperimposedPolylines(ref List<LineList> llls)
        {
            LineList ll;
            List<LineList> lln = new List<LineList>();
            Line l;
            bool bOverlappedByOtherLine;
            bool bIsPointOfOtherLine;
            for (int i = 0; i < llls.Count; i++)
            {
                ll = llls[i];
                lln.Add(new LineList());
                for (int j = 0; j < ll.Count; j++)
                {
                    bOverlappedByOtherLine = false;
                    bIsPointOfOtherLine = false;
                    l = ll[j];

                    for(int k = 0; k < llls.Count; k++)
                    {
                        if (k != i)
                        {
                            if(IsLineOverlappedByLine(l, llls[k]))
                            {
                                bOverlappedByOtherLine = true;
                            }
                            if(IsLineEndOfLine(l, llls[k]))
                            {
                                bIsPointOfOtherLine = true;
                            }
                        }
                    }
                    // A line is kept only when no other list covers either end from inside and no
                    // other list has both of its ends on its boundary.
                    if (!bOverlappedByOtherLine && !bIsPointOfOtherLine)
                    {
                        lln[i].Add(l);
                    }
                }
            }
            llls.Clear();
            llls.AddRange(lln);
        }

        /// <summary>
        /// Both ends must lie, within 0.0001, on some line of ll, but not necessarily on the same
        /// line.
        /// </summary>
        private bool IsLineEndOfLine(Line l, LineList ll)
        {
            bool bResult = false;
            if(IsPointOnTheLineOfABoundary(l.Start, ll) && IsPointOnTheLineOfABoundary(l.End, ll))
            {
                bResult = true;
            }
            return bResult;
        }


        /// <summary>
        /// Checks to see if the line is overlapped by the polyline
        /// </summary>
        /// <param name="l"></param>
        /// <param name="ll">tested if it overlaps the line</param>
        /// <returns>true if overlap</returns>
        private bool IsLineOverlappedByLine(Line l, LineList ll)
        {
            /* remove line if the polylines enclose its end righ or left*/
            /* two possibilities where either one of the two lines are overlapped
            * ~~~~ is overlapping
            * 
            * ----------
            *   ~~~~~~~~
            * 
            * ~~~~~
            * -------------
            * 
            * */

            bool bResult = false;
            // The closed polyline is rebuilt from ll on every call. An endpoint counts only when
            // it is inside that polyline and not on ll's lines, so lines that merely touch the
            // boundary are not treated as overlapped.
            Polyline p = GetPolyline(ll);
            if (p.IsInside(l.Start) && !IsPointOnTheLineOfABoundary(l.Start, ll))
            {
                bResult = true;
            }
            else if (p.IsInside(l.End) && !IsPointOnTheLineOfABoundary(l.End, ll))
            {
                bResult = true;
            }
            return bResult;
        }


        /// <summary>
        /// Gets the intersections of the line with the lines of the line list
        /// </summary>
        private bool GetNewIntersections(Line l, LineList ll, out List<Vertex> lvIntersectionsWithOtherPolylines)
        {
            Line lTest;
            bool bIntersection = false;
            Vertex v;
            // The list is created fresh on each call, so it is empty rather than null when nothing
            // intersects.
            lvIntersectionsWithOtherPolylines = new List<Vertex>();
            for (int j2 = 0; j2 < ll.Count; j2++)
            {
                lTest = ll[j2];
                if (l.GetIntersection(lTest, out v))
                {
                    lvIntersectionsWithOtherPolylines.Add(v);
                    bIntersection = true;
                }
                
            }
            return bIntersection;
        }

        /// <summary>
        /// Each polyline is cloned through Polyline.Clone, so the new collection does not share the
        /// Polyline objects.
        /// </summary>
        public object Clone()
        {
            Polylines plsRetur = new Polylines();
            for (int i = 0; i < Count; i++)
            {
                plsRetur.Add((Polyline)this[i].Clone());
            }

            return plsRetur;
        }
    }
}
