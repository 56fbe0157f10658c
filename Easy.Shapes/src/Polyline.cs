using System;
using Mathematics;
using System.Collections.Generic;

namespace Easy.Shapes
{
	/// <summary>
	/// Summary description for Polyline.
	/// </summary>
	[Serializable]
	public class Polyline : List<Vertex>, ICloneable
	{
		/// <summary>
		/// Moves, rotates and is cloned together with the vertices but is not one of them. The list
		/// constructors leave it at its default, and Set(Polyline) does not copy it.
		/// </summary>
		protected Vertex	_vReference = new Vertex();	// Locatieknop
		/// <summary>
		/// Tolerance for vertex equality, closure, RemoveDoubles and the offset dead band.
		/// </summary>
		private double		_dPrecision = 0.001;

		#region Constructors
		/// <summary>
		/// Base constructor
		/// </summary>
		public Polyline()
		{
			
		}

		/// <summary>
		/// Contructor passing two Vertexses. This constructs an open ended polyline
		/// </summary>
		public Polyline(Vertex vStart, Vertex vEnd)
		{
			this.Add((Vertex)vStart.Clone());
			this.Add((Vertex)vEnd.Clone());
		}

		/// <summary>
		/// Constructor that builds from a list of vertices
		/// </summary>
		public Polyline(List<Vertex> lv)
		{
			for (int a = 0; a < lv.Count; a++)
			{
				this.Add(new Vertex(lv[a]));
			}
		}
	
		#endregion
		#region Properties

		/// <summary>
		/// Get the Polyline reference
		/// </summary>
		public Vertex Reference
		{
			get { return _vReference; }
			set { _vReference = value; }
		}

		#endregion

		#region IsInside

		/// <summary>
		/// Check whether a point is in or outside a polygon
		/// </summary>
		public bool IsInside(Vertex v)
		{	
			return IsInside(v.X,v.Y);
		}

		#endregion
		#region Add

		/// <summary>
		/// Add a vertex to the polyline
		/// </summary>
		public void Add(Vertex v)
		{
			base.Add(v);
		}

		#endregion
		#region Close

		/// <summary>
		/// Close the polyline
		/// </summary>
		public void Close()
		{
			// An empty polyline stays empty. A single vertex is never closed, since IsClosed needs
			// two, so it gets a copy of itself appended.
			if (Count < 1)
			{
				return;
			}
			if (!IsClosed())
			{
				Add((Vertex)this[0].Clone());
			}
		}

		#endregion
		#region IsEqual

		/// <summary>
		/// Determine whether 2 vertexes of the polyline are equal
		/// </summary>
		public bool IsEqual(int iVertex1, int iVertex2)
		{			
			double dDistance = this[iVertex1].DistanceTo(this[iVertex2]);
			if (dDistance < _dPrecision)
			{
				return true;
			}
			return false;
		}

		#endregion
		#region IsClosed

		/// <summary>
		/// Determine whether the polyline is closed, i.e. whether start and end are equal
		/// </summary>
		public bool IsClosed()
		{
			// Closed means the first and last vertex are within _dPrecision. A ring stored without
			// the repeated first vertex counts as open.
			if (Count < 2)
			{
				return false;
			}
			else if (IsEqual(0, this.Count - 1))
			{	// De eerste en de laatste vertex zijn aan elkaar gelijk
				return true;
			}

			return false; 
		}

		#endregion
		#region GetPolyVertices

		/// <summary>
		/// Get the polyline from a LineList.  The created polyline will be closed.
		/// </summary>
		public static Polyline GetPolyVertices(LineList ll)
		{	// Maak een polyline aan met elke Vertex éénmaal (om de CG te berekenen)
			// Keeps each line endpoint that is not shared with the next line, with the last line
			// wrapping to the first, so lines chained end to start give every corner once. For
			// example, A-B, B-C, C-A gives A, B, C plus a closing clone of A. The kept vertices
			// are the lines' own instances.
			Polyline pl = new Polyline();
			int iNext;

			if (ll.Count < 1)
			{
				return pl;
			}
			for (int a = 0; a < ll.Count; a++)
			{
				if (a != ll.Count - 1)
				{
					iNext = a + 1;
				}
				else
				{
					iNext = 0;
				}
				if (!ll[iNext].IsConnected(ll[a].Start))
				{
					pl.Add(ll[a].Start);
				}
				if (!ll[iNext].IsConnected(ll[a].End))
				{
					pl.Add(ll[a].End);
				}
			}
			
			if (pl.Count > 0)
			{
				// Close the polyline
				pl.Add((Vertex)pl[0].Clone());
			}

			return pl;
		}
 
		#endregion

		#region SetToCircle
		/// <summary>
		/// Set the polyline to a circle
		/// </summary>
		public void SetToCircle(Vertex vCenter, double dDiameter)
		{
			Circle c = new Circle();
			List<Vertex> lV = new List<Vertex>();

			Clear();
			// The circle takes a radius, and 20 segments give 21 vertices with the first repeated
			// at the end.
			c.Set(vCenter, dDiameter / 2);
			c.GetPoints(20, out lV);
			AddRange(lV);
		}
		#endregion
		#region SetToRectangle
		/// <summary>
		/// Set the polyline to a rectangle
		/// </summary>
		public void SetToRectangle(Vertex vCenter, double dLength, double dWidth)
		{
			Clear();
			// dWidth spans X and dLength spans Y. With Y up, the corners run top-left, top-right,
			// bottom-right, bottom-left, and the first is repeated to close.
			Add(new Vertex(vCenter.X - dWidth  / 2, vCenter.Y + dLength / 2));
			Add(new Vertex(vCenter.X + dWidth / 2, vCenter.Y + dLength / 2));
			Add(new Vertex(vCenter.X + dWidth / 2, vCenter.Y - dLength / 2));
			Add(new Vertex(vCenter.X - dWidth / 2, vCenter.Y - dLength / 2));
			Add(new Vertex(vCenter.X - dWidth / 2, vCenter.Y + dLength / 2));
		}
		#endregion
		#region IsInside

		/// <summary>
		/// Determines whether a point is inside or outside a polygon
		/// </summary>
		public bool IsInside(double pointX, double pointY)
		{
			// http://en.wikipedia.org/wiki/Point_in_polygon 

			bool isInside = false;
			// Even-odd ray casting: each edge that straddles pointY and crosses it left of pointX
			// toggles the result. j is the next index with wrap-around, so the edge from last back
			// to first is included; on a closed polyline that edge has zero length and never
			// straddles. Points exactly on an edge may go either way.
			int sides  = Count;
			int j = 0;
			
			for (int i = 0; i < sides; i++) 
			{
				j++; 
				if (j == sides) 
				{
					j = 0;
				}
				if ((this[i].Y < pointY && this[j].Y >= pointY) ||
					(this[j].Y < pointY && this[i].Y >= pointY))
				{
					// The straddle test guarantees the two Y values differ, so this never divides
					// by zero. For example, the square (0,0),(2,0),(2,2),(0,2) with point (1,1)
					// toggles only on the edge at X = 0, giving inside.
					if (this[i].X + (pointY-this[i].Y) / (this[j].Y-this[i].Y) * (this[j].X- this[i].X) < pointX)
					{
						isInside = !isInside;
					}
				}
			}

			return isInside;
		}

		/// <summary>
		/// Determine whether another polyline is within this polyline
		/// </summary>
		public bool IsInside(Polyline pl)
		{
			// Every vertex of pl must pass the ray test or lie within 0.001 of one of this
			// polyline's edges. For an on-edge vertex, the points at fractions 0.002 and 0.998
			// along its edge to pl's next vertex (wrapping to pl[0]) must both be inside. On an
			// edge 100 long, those probes are 0.2 from each end. The edge list is built once, at
			// the first outside vertex.
			LineList ll = new LineList();
			bool bFound = false;
			Line l = new Line();
			
			for (int a = 0; a < pl.Count; a++)
			{	// Als een punt buiten de polyline ligt..
				if (!IsInside(pl[a]))
				{	// ...kan het ook nog perfect op de lijn liggen...
					bFound = false;
					if (ll.Count < 1)
					{
						GetLines(ref ll);
					}
					for (int b = 0; !bFound && b < ll.Count; b++)
					{
						if (ll[b].IsPointOnLine(pl[a], 0.001))
						{
							// De segmenten schuiven met de vertex van de poly mee tot het punt inside ligt
							l.Start = pl[a];
							if (a == pl.Count - 1)
							{
								l.End = pl[0];
							}
							else
							{
								l.End = pl[a + 1];
							}
							Vertex vPtOnLine = l.computePointOnLine(_dPrecision * 2);
							if (!IsInside(vPtOnLine))
							{
								return false;
							}
							vPtOnLine = l.computePointOnLine(1 - _dPrecision * 2);
							if (!IsInside(vPtOnLine))
							{
								return false;
							}
							bFound = true;
						}
					}
					if (!bFound)
					{	// De polyline ligt zeker niet volledig binnen deze polyline
						return false;
					}
				}
			}
			
			return true;
		}

		#endregion
		#region IsClockwise

		/// <summary>
		/// Determine whether the polyline is ordered clockwise
		/// </summary>
		public bool IsClockwise
		{
			// Sums the turning angle at every joint, and an angle above π counts as 2π minus that
			// angle the other way. A net turn of zero or more means clockwise, so a straight or
			// empty polyline reports clockwise. The last segment is paired with segment 0, which
			// assumes the last vertex repeats the first.
			get 
			{
				double dAngle;
				double dPosTot = 0;
				double dNegTot = 0;
				double dDegrees;
				int iNextVertex;
				Vector vA = new Vector();
				Vector vB = new Vector();
				double dTot = 0;
	
				// Bereken de totale hoeksom
				for (int a = 0; a < this.Count - 1; a++)
				{
					vA.Set(this[a], this[a + 1]);
					iNextVertex = a + 1;
					// Naar het volgende punt kijken
					if (a == this.Count - 2)
					{
						iNextVertex = 0;
					}
					vB.Set(this[iNextVertex], this[iNextVertex + 1]);
					// Hoek tussen de 2 lijnen in radialen
					dAngle = vA.GetAngleClockwise(vB);
                    dDegrees = General.GetDegrees(dAngle);
					if (dAngle > Math.PI)
					{	// Ronddraaien
						dNegTot += 2 * Math.PI - dAngle;
					}
					else
					{
						dPosTot += dAngle;
					}
				}
				// Alles in 1 lijn = geen restant =  0
				dTot = dPosTot-dNegTot;
				if (dTot < 0)
				{	// Counterclockwise
					return false;
				}
				// Clockwise
				return true;

			}		
		}

		#endregion
		#region OrderClockwise

		/// <summary>
		/// Order the Polyline clockwise
		/// </summary>
		public void OrderClockwise()
		{
			if (!IsClockwise)
			{
				// Reverses the vertex order in place and leaves Reference unchanged.
				Reverse();
			}
		}

		#endregion
		#region GetVerticesInside

		/// <summary>
		/// Determines the vertices of another polyline that are within this polyline
		/// </summary>
		public void GetVerticesInside(Polyline plOther, ref List<Vertex> lvInside)
		{
			// The caller's list is cleared first and then receives copies.
			lvInside.Clear();
			for (int a = 0; a < plOther.Count; a++)
			{
				if (IsInside(plOther[a]))
				{
					lvInside.Add((Vertex)plOther[a].Clone());
				}
			}
		}
		
		#endregion
		#region GetVerticesOutside

		/// <summary>
		/// Determines the vertices of another polyline that are outside this polyline
		/// </summary>
		public void GetVerticesOutside(Polyline plOther, ref List<Vertex> lvOutside)
		{
			lvOutside.Clear();
			for (int a = 0; a < plOther.Count; a++)
			{
				if (!IsInside(plOther[a]))
				{
					lvOutside.Add((Vertex)plOther[a].Clone());
				}
			}
		}
	
		#endregion
		#region Center

		/// <summary>
		/// The (geometrical) center of the polyline
		/// </summary>
		public Vector Center
		{
			get
			{
				// This is the plain mean of the vertices, not the area centroid of GetCOG, so a
				// repeated closing vertex counts twice. An empty polyline gives NaN from 0 / 0.
				double dX = 0;
				double dY = 0;
				
				for (int a = 0; a < Count; a++)
				{
					dX += this[a].X;
					dY += this[a].Y;
				}

				return new Vector(dX / Count ,dY / Count);
			}
		}

		#endregion
		#region GetBounds

		/// <summary>
		/// Get the bounds of the polyline as 2 vertexes
		/// </summary>
		public void GetBounds(ref Vertex vTopLeft, ref Vertex BottomRight)
		{
			double dLeft;
			double dTop;
			double dRight;
			double dBottom;

			GetBounds(out dLeft, out dTop, out dRight, out dBottom);

			vTopLeft.Set(dLeft, dTop);
			BottomRight.Set(dRight, dBottom);
		}

		/// <summary>
		/// Simulate a rotation, get the smallest bounding box for this polyline
		/// </summary>
		/// <param name="iNRotations">Number of rotations</param>
		/// <returns></returns>
		public Bounds GetSmallestBoundingBox(int iNRotations)
		{
			// Tries iNRotations orientations, 360/iNRotations degrees apart, on a clone rotated
			// about its Reference, so this polyline is unchanged. Rotation accumulates, and the
			// returned box stays in the rotated frame. For example, 36 gives 10° steps and 35
			// tries besides the current one; 1 or less measures only the current bounds.
			double dRot;
			double dArea;
			double dMemoryArea;
			Polyline plRot;
			Bounds bounds;
			Bounds boundsSmallest;

			// Remember the current position
			boundsSmallest = GetBounds();
			dMemoryArea = boundsSmallest.GetArea();
			
			// Clone ourselves
			plRot = (Polyline)Clone();

			// Get the rotation degrees step (i.e. 360/number of rotations)
			dRot = 360d / iNRotations;

			// Rotate the object several times
			for (int a = 1; a < iNRotations; a++)
			{
				plRot.RotateDegrees(dRot);
				bounds = plRot.GetBounds();
				dArea = bounds.GetArea(); 
				if (dArea < dMemoryArea)
				{	// Remember the new area and bounding box if the area is smaller than the smallest area
					dMemoryArea = dArea;
					boundsSmallest = bounds;
				}
			}

			return boundsSmallest;
		}

		/// <summary>
		/// Get the bounds of the polyline as a Bounds object
		/// </summary>
		/// <returns></returns>
		public Bounds GetBounds()
		{
			double dLeft;
			double dTop;
			double dRight;
			double dBottom;
			Bounds oBounds = new Bounds();

			GetBounds(out dLeft, out dTop, out dRight, out dBottom);

			oBounds.Set(dLeft, dTop, dRight, dBottom);
			return oBounds;
		}

		/// <summary>
		/// Get the bounds of the polyline as bounding box
		/// </summary>
		public void GetBounds(out double dLeft, out double dTop, out double dRight, out double dBottom)
		{
			// Y is up, so top is the largest Y. An empty polyline returns the infinities, with
			// left greater than right.
			dLeft = double.PositiveInfinity;
			dTop = double.NegativeInfinity;
			dRight = double.NegativeInfinity;
			dBottom = double.PositiveInfinity;

			Vertex v;

			for (int a = 0; a < Count; a++)
			{
				v = this[a];
				if (v.X < dLeft)
				{
					dLeft = v.X;
				}
				if (v.Y > dTop)
				{
					dTop = v.Y;
				}
				if (v.X > dRight)
				{
					dRight = v.X;
				}
				if (v.Y < dBottom)
				{
					dBottom = v.Y;
				}
			}
		}

		/// <summary>
		/// Get the bounds of the polyline in vertical and horizontal representation
		/// </summary>
		public void GetBounds(ref Vertex vLeft, ref Vertex vTop, ref Vertex vRight, ref Vertex vBottom)
		{
			// An empty polyline leaves the four vertices untouched. Extremes are copied with Set,
			// so the results do not alias this polyline's vertices.
			if (Count < 1)
			{
				return;
			}
			vLeft.Set(this[0]);
			vTop.Set(this[0]);
			vRight.Set(this[0]);
			vBottom.Set(this[0]);

			Vertex v;

			for (int a = 0; a < Count; a++)
			{
				v = this[a];
				if (v.X < vLeft.X)
				{
					vLeft.Set(v);
				}
				if (v.Y > vTop.Y)
				{
					vTop.Set(v);
				}
				if (v.X > vRight.X)
				{
					vRight.Set(v);
				}
				if (v.Y < vBottom.Y)
				{
					vBottom.Set(v);
				}
			}
		}

		#endregion
		#region GetVertices

		/// <summary>
		/// Determine vertexes on this polyline with eqal distances
		/// </summary>
		public void GetVertices(int iNPoints, ref List<Vertex> lv)
		{
			// Resamples at equal arc length with spacing = length / (iNPoints - 1). For example,
			// length 10 and 5 points give points at 0, 2.5, 5 and 7.5 plus the last vertex.
			// Results are appended to lv without clearing it, and the first and last are this
			// polyline's own instances. An empty polyline stops at the -1 length.
			double dDistance;
			double dMemory = 0;
			Vector v = new Vector();
			double dNextPointAt;

			dDistance = GetLength() / (iNPoints - 1);
			if (dDistance <= 0)
			{
				return;
			}

			lv.Add(this[0]);
			dNextPointAt = dDistance;
			for (int a = 0; a < Count - 1; a++)
			{
				v.Set(this[a], this[a + 1]);
				if (dMemory + v.Magnitude < dNextPointAt)
				{	// The next point is yet to be encountered
					dMemory += v.Magnitude;
				}
				else
				{	// The next point comes between this vertex and the next
					v.SetLength(dNextPointAt - dMemory);
					Vertex vNew = new Vertex(this[a] + v);
					lv.Add(vNew);
					dNextPointAt += dDistance;
					// dMemory only grows once a segment is passed completely, so repeating the
					// segment places further points on it.
					a--; // Same segment again, look for the next point
				}
			}
			lv.Add(this[Count - 1]);
		}
		
		#endregion
		#region GetLength

		/// <summary>
		/// Calculate the length of a polyline
		/// </summary>
		public double GetLength()
		{
			// An empty polyline returns -1, and a single vertex returns 0.
			double dLength = -1;
			Vector v = new Vector();
			
			if (Count < 1)
			{
				return dLength;
			}
			dLength = 0;
			for (int a = 0; a < Count - 1; a++)
			{
				v.Set(this[a], this[a + 1]);
				dLength += v.Magnitude;
			}

			return dLength;
		}

		#endregion
		#region GetArea

		/// <summary>
		/// Get the area of a closed polyline
		/// </summary>
		public double GetArea()
		{
			// Signed shoelace area, positive for counter-clockwise order with Y up. The wrap term
			// is zero for a closed polyline, so open and closed forms agree. For example,
			// (0,0),(2,0),(2,2),(0,2) gives (0 + 4 + 4 + 0) / 2 = 4.
			int iVertices = Count;
			double dTotal = 0;

			if (iVertices == 0)
			{
				return dTotal;
			}
			for (int a = 0; a < iVertices - 1; a++)
			{
				dTotal += this[a].X * this[a + 1].Y - this[a + 1].X * this[a].Y;
			}
			dTotal += this[Count - 1].X * this[0].Y - this[0].X * this[Count - 1].Y;
			dTotal *= 0.5;
			
			return dTotal;
		}

		#endregion

		#region RotateDegrees

		/// <summary>
		/// Rotate the polyline around a given vertex
		/// </summary>
		public void RotateDegrees(double dDegrees, Vertex vPointOfRotation)
		{
			// In this overload a zero angle skips all work, including the Reference.
			if (dDegrees == 0)
			{
				return;
			}
			// Rotate the polyline
			for (int a = 0; a < Count; a++)
			{
				this[a].RotateDegrees(dDegrees, vPointOfRotation);
			}
			// Rotate the polyline locator
			_vReference.RotateDegrees(dDegrees, vPointOfRotation);
		}

		/// <summary>
		/// Rotate the polyline around its locator
		/// </summary>
		public void RotateDegrees(double dDegrees)
		{
			for (int a = 0; a < Count; a++)
			{
				this[a].RotateDegrees(dDegrees);
			}
			_vReference.RotateDegrees(dDegrees);
		}


		#endregion
		#region Translate
		/// <summary>Translate the polyline
		/// </summary>
		public void Translate(double dX, double dY)
		{			
			for (int a = 0; a < Count; a++)
			{
				this[a].Translate(dX, dY);
			}
			// Translate the locator
			_vReference.Translate(dX, dY);
		}

		public void Translate(Vector vector)
		{
			Translate(vector.X, vector.Y);
		}

		#endregion
		#region Offset

		/// <summary>
		/// Place a parallel line on the same distance from this line
		/// </summary>
		public bool Offset(double dOffset)
		{
			// Determine the offset direction based on the sign of the Offset.
			bool bOffsetDirection = (dOffset >= 0);

			// Then we use the overridden function to do the work.
			return Offset(dOffset, bOffsetDirection);
		}

		/// <summary>
		/// Offsets first, then checks the area: an outward offset must not shrink it and an inward
		/// one must not grow it. On failure the original vertices are restored and offset by
		/// -dOffset instead. An offset within ±_dPrecision returns true unchanged.
		/// </summary>
		public bool Offset(double dOffset, bool bToOutside)
		{
			Polyline plBackupself = new Polyline();

			if (dOffset > -_dPrecision && dOffset < _dPrecision)
			{
				return true;
			}
			double dArea;
			double dNewArea = 0;
			bool bZeroLines = false;
			
			dArea = Math.Abs(this.GetArea());
			// A shallow backup is enough, because OffsetPath only replaces list entries with new
			// vertices and never modifies the originals.
			plBackupself.AddRange(this);
			if (!OffsetPath(dOffset))
			{
				return false;
			}
			if (Count < 3)
			{
				bZeroLines = true;
			}
			if (!bZeroLines)
			{	// The vertices make up the offset line
				dNewArea = Math.Abs(this.GetArea());
			}
			// && binds tighter than ||, so this retries when an outward offset left fewer than 3
			// vertices, an outward one shrank the area, or an inward one grew it.
			if (bToOutside && bZeroLines != false || bToOutside && dNewArea < dArea || !bToOutside && dNewArea > dArea)
			{	// Error in the offset function
				this.Clear();
				this.AddRange(plBackupself);
				if (!OffsetPath(dOffset * -1))
				{
					return false;
				}
			}

            return true;
		}
		#endregion
		#region OffsetPath

		/// <summary>
		/// Each segment is shifted by dOffset, and neighbouring shifted segments are joined at
		/// their unbounded intersection. Loops formed by crossing segments are then cut out. Joints
		/// wrap from the last segment to the first, which fits a closed polyline. Fewer than 2
		/// vertices returns false, and exactly 2 just shifts the one segment.
		/// </summary>
		internal bool OffsetPath(double dOffset)
		{
			int a, b;
			int iFromLine = 0;
			int iToLine = 0;
			Line l;
			LineList ll = new LineList();
			Vertex v = new Vertex();
			Polyline plThis = new Polyline();
			bool bFound = false;

			// Check that there are sufficient points
			if (Count < 2)
			{	// imposible to offset
				return false;
			}
			// Build a LineList
			for (a = 0; a < Count - 1; a++)
			{
				l = new Line(this[a], this[a + 1]);
				l.Offset(dOffset);
				ll.Add(l);
			}

			// Check if there are only 2 Vertexes
			if (Count == 2)
			{
				this[0] = ll[0].Start;
				this[1] = ll[0].End;
				return true;
			}

			// Start the Offset by connecting 2 Lines that don't intersect
			for (a = 0; !bFound && a < ll.Count; a++)
			{	// Determine the next Line to get the end point position calculated
					
				if (a == ll.Count - 1)
				{
					b = 0;
				}
				else
				{
					b = a + 1;
				}
				// The walk starts at the first shifted segment that does not cross its successor,
				// with the last wrapping to the first. If every pair crosses, it starts at 0.
				if (!ll[a].IsIntersecting(ll[b]))
				{
					iFromLine = a;
					bFound = true;
				}
			}
			// All lines are inscribed, parallel lines
			if (!bFound)
			{
				iFromLine = 0;
			}


			a = iFromLine;// Startpoint
			GetStartPoint(a, dOffset, out v);
			plThis.Add(v);

			// Adds one joint per segment and stops at the segment before the start, or at the last
			// segment when starting at 0, so each joint is added once.
			while (true != false)
			{	// Compute the end-point position	
				OffsetComputeEndPointPosition(a, dOffset, out v);
				// Place vertex
				plThis.Add(new Vertex(v));
				// Are we finished
				if (iFromLine == 0 && (a == ll.Count - 1))
				{	// The Polyline started and ended with different Lines
					break;
				}
				else if (a == iFromLine - 1)
				{	// Alle lijnen behandeld
					break;
				}
				if (a == ll.Count - 1)
				{	// This is the last Line, go back to the start
					a = 0;
				}
				else
				{
					a = a + 1;
				}
			}

			// Remove resolvable lines
			bool bCalcDone = false;
			// Each pass cuts vertices a+1 through iToLine for the first segment a that crosses
			// another, then starts over until no crossing remains.
			while (true != false)
			{
				bCalcDone = false;
				for (a = 0; !bCalcDone && a < plThis.Count - 2; a++)
				{
					if (plThis.GetIntersection(a, ref iToLine, ref v))
					{
						bCalcDone = true;
						plThis.RemoveRange(a + 1, iToLine - a);
					}
				}
				if (!bCalcDone)
				{
					break;
				}
			}


			// Clear this polyline
			this.Clear();
			// Copy the Vertizes from plThis to this
			this.AddRange(plThis);

			return true;
		}

		/// <summary>
		/// Segments sharing a vertex with segment iFromSection (within 0.001) are skipped, so
		/// neighbours never count. Of the crossing segments, the one whose intersection lies
		/// nearest the start of iFromSection goes to iToSection; vIntersection is not written.
		/// </summary>
		private bool GetIntersection(int iFromSection, ref int iToSection, ref Vertex vIntersection)
		{
			bool bFound = false;
			Line l1 = new Line();
			Line l2 = new Line();
			Vertex v = new Vertex();
			Vertex vMinDistance = new Vertex();

			// Get the two segments that are being scanned for intersections
			l1.Set(this[iFromSection], this[iFromSection + 1]);
			for (int a = 0; a < Count - 1; a++)
			{	// Scan for intersections
				if (a != iFromSection && !this[a].Equals(l1.Start, 0.001) && !this[a].Equals(l1.End, 0.001))
				{
					if (!this[a + 1].Equals(l1.Start, 0.001) && !this[a + 1].Equals(l1.End, 0.001))
					{	// These lines are not previously calulated intersections
						l2.Set(this[a], this[a + 1]);
						if (l1.IsIntersecting(l2))
						{	// Intersection found!
							l1.GetIntersection(l2, out v);
							if (!bFound || vMinDistance.DistanceTo(l1.Start) > v.DistanceTo(l1.Start))
							{   // First intersection or closer intersection
								bFound = true;
								iToSection = a;
								vMinDistance = (Vertex)v.Clone();
							}
						}
					}
				}
			}
			return bFound;
		}

		/// <summary>
		/// Verify whether a vertex is in range of this polyline
		/// </summary>
		public bool IsVertexInRange(int iVertex)
		{
			if (iVertex < 0 || iVertex >= Count)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Get the vector of line number iLine
		/// </summary>
		public bool GetVector(int iLine, ref Vector vector)
		{
			return GetVector(iLine, false, ref vector);
		}

		public int GetVertexIndex(Vertex v, double dPrecision)
		{
			for (int a = 0; a < Count; a++)
			{
				if (v.Equals(this[a], dPrecision))
				{
					return a;
				}
			}
			return -1;
		}

		/// <summary>
		/// Get the vector of line iLine
		/// </summary>
		public bool GetVector(int iVertex, bool bBeforeThisVertex, ref Vector vector)
		{
			if (Count < 2)
			{
				return false;
			}
			if (!IsVertexInRange(iVertex))
			{
				return false;
			}

			int iFirst;
			int iSecond;

			if (bBeforeThisVertex)
			{	// Principe: Get the Vector before and after this vertex
				iFirst = GetPreviousVertexIndex(iVertex);
				iSecond = iVertex;
			}
			else
			{
				iFirst = iVertex;
				iSecond = GetNextVertexIndex(iVertex);
			}

			vector.Set(this[iFirst], this[iSecond]);

			return true;
		}

		/// <summary>
		/// Gets the index of the vertex that comes after the given vertex
		/// </summary>
		public int GetNextVertexIndex(int iVertexIndex)
		{
			// The last index wraps to 0; with a repeated closing vertex, that is the same
			// position.
			int iNext = iVertexIndex + 1;
			if (iVertexIndex >= Count - 1)
			{
				iNext = 0;
			}
			return iNext;
		}

		/// <summary>
		/// Gets the index of the vertex previous to the given vertex
		/// </summary>
		public int GetPreviousVertexIndex(int iVertexIndex)
		{
			// Index 0 wraps to Count - 1.
			int iPrevious = iVertexIndex - 1;
			if (iVertexIndex <= 0)
			{
				iPrevious = Count - 1;
			}
			return iPrevious;
		}
		

		/// <summary>
		/// Convert the polyline to lines
		/// </summary>
		public void GetLines(ref LineList ll)
		{	// Build a LineList matching this polyline
			ll.Clear();
			for (int a = 0; a < Count - 1; a++)
			{
				Line line = new Line();
				line.Set(this[a], this[a + 1]);
				ll.Add(line);
			}
		}

		/// <summary>
		/// Gives the joint at the end of segment iLine, where its shifted line meets the shifted
		/// next segment; after segment Count - 2 the next is segment 0. When the two segments share
		/// no vertex, as at the wrap of an open polyline, the shifted end is used as is.
		/// </summary>
		private void OffsetComputeEndPointPosition(int iLine, double dOffset, out Vertex v)
		{
			int c, iCurrentline;
			Line l = new Line();
			Line l2 = new Line();

			iCurrentline = iLine;
			if (iCurrentline == Count - 2)
			{	// Next is last vertex
				c = 0;
			}
			else
			{	// Intermediate vertex
				c = iCurrentline + 1;
			}
			l.Set(this[iCurrentline], this[iCurrentline + 1]);
			l2.Set(this[c], this[c + 1]);
			l.Offset(dOffset);
			l2.Offset(dOffset);
			// this = vector between 2 vertices, plThis this Vertex
			if (this[iCurrentline + 1].Equals(this[c], 0.001))
			{
				l.GetIntersectionInfinite(l2, out v);
			}
			else
			{	// Single point, no need to calculate beyond that point
				v = l.End;
			}
		}

		/// <summary>
		/// Mirrors OffsetComputeEndPointPosition for the start of segment iLine, with segment Count
		/// - 2 preceding segment 0.
		/// </summary>
		private void GetStartPoint(int iLine, double dOffset, out Vertex v)
		{
			int c, iCurrentline;
			Line l = new Line();
			Line l2 = new Line();

			// Get the Vector
			c = iLine;
			if (c == 0)
			{	// Get the one before
				iCurrentline = Count - 2;
			}
			else
			{	// This vertex
				iCurrentline = c - 1;
			}
			l.Set(this[iCurrentline], this[iCurrentline + 1]);
			l2.Set(this[c], this[c + 1]);
			l.Offset(dOffset);
			l2.Offset(dOffset);
			// this = vector between 2 vertices, plThis this Vertex
			if (this[iCurrentline + 1].Equals(this[c], 0.001))
			{
				l.GetIntersectionInfinite(l2, out v);
			}
			else
			{	// Single point, no need to calculate beyond that point
				v = l2.Start;
			}
		}

		#endregion GetStartPoint
		
		#region GetCOG

		/// <summary>
		/// Area centroid: Cx = Σ (xi + xi+1)·ci / (6A), where ci is the shoelace cross term, and
		/// likewise for Cy; the signed area cancels the orientation. An empty polyline returns
		/// null, and zero area divides by zero. For example, the square (0,0),(2,0),(2,2),(0,2)
		/// gives 24 / 24 = 1 on both axes, so (1,1).
		/// </summary>
		public Vertex GetCOG()
		{	
			// http://dig.cs.gc.cuny.edu/manuals/Maple10/help/view.aspx?path=MathApps%2FComputingTheCenterOfMass
			
			double dx = 0;
			double dy = 0;
			double p = 0;
			int n = Count;
			Vertex vCOG = new Vertex();

			if (n == 0)
			{
				return null;
			}
		
			int i;
			for (i = 0; i < n - 1; i++)
			{
				p = this[i].X * this[i + 1].Y - this[i + 1].X * this[i].Y;
				dx += (this[i].X + this[i + 1].X) * p;
				dy += (this[i].Y + this[i + 1].Y) * p;
			}
			p = this[(n-1)].X * this[0].Y - this[0].X * this[n - 1].Y;
			dx += (this[n - 1].X + this[0].X) * p;
			dy += (this[n - 1].Y + this[0].Y) * p;
		
			double dArea = GetArea();
			dx /= (6 * dArea);
			dy /= (6 * dArea);


			vCOG.X = dx;
			vCOG.Y = dy;

			return vCOG;
		}


		#endregion
		#region ReverseY

		/// <summary>
		/// Revert the Y-axis of all Vertexes
		/// </summary>
		public void ReverseY()
		{
			for (int a = 0; a < Count; a++)
			{
				// Mirrors about the X axis, which also reverses the orientation; Reference is not
				// mirrored.
				this[a].Y *= -1;
			}
		}

		#endregion
		#region RemoveDoubles

		/// <summary>
		/// Remove all double vertexes in the series
		/// </summary>
		public void RemoveDoubles()
		{
			// Only adjacent duplicates are removed, and a-- re-checks the same position after each
			// removal. The closing vertex of a closed polyline stays because it is not adjacent to
			// the first.
			for (int a = 1; a < Count; a++)
			{
				if (this[a - 1].Equals(this[a], _dPrecision))
				{
					RemoveAt(a);
					a--;
				}
			}
		}
		#endregion
		#region GetFirstMatchingPoint

		/// <summary>
		/// Gets the index of the vertex which is at the same position as the given vertex.  Uses a tolerance of the polyline.  If there is no matching vertex, method returns -1
		/// </summary>
		public int GetFirstMatchingPoint(Vertex v)
		{
			bool bDone;
			int iResult = -1;

			bDone = false;
			// Stops at the first match, using a strict less-than against _dPrecision.
			for (int a = 0; !bDone && a < Count; a++)
			{
				if (this[a].DistanceTo(v) < _dPrecision)
				{
					bDone = true;
					iResult = a;
				}
			}
			return iResult;
		}

		#endregion

		#region GetNearest

		/// <summary>
		/// Find the nearest point on the polyline or its vertixes
		/// </summary>
		/// <param name="bOnlyVertices">
		/// true: scan only for nearest vertices
		/// false: scan also lines
		/// </param>
		/// <param name="v">Input vertex</param>
		/// <param name="vNearest">Output vertex</param>
		public void GetNearest(bool bOnlyVertices, Vertex v, ref Vertex vNearest)
		{
			// In vertex mode vNearest becomes one of this polyline's own instances. In line mode
			// the foot comes from the unbounded line through each segment, so it can lie beyond
			// the segment's ends. An empty polyline leaves vNearest unchanged.
			LineList ll = new LineList();
			Vertex vTemp = new Vertex();
			double dDistance;
			double dMinDistance = double.MaxValue;

			if (bOnlyVertices)
			{
				for (int a = 0; a < Count; a++)
				{
					dDistance = v.DistanceTo(this[a]);
					if (dDistance < dMinDistance)
					{
						vNearest = this[a];
						dMinDistance = dDistance;
					}
				}
				return;
			}

			GetLines(ref ll);

			for (int a = 0; a < ll.Count; a++)
			{
				if (ll[a].GetPerpendicular(v, out vTemp))
				{	// Valid Perpendicular found: use this vertex
					dDistance = vTemp.DistanceTo(v);
					if (dDistance < dMinDistance)
					{
						dMinDistance = dDistance;
						vNearest = vTemp;
					}
				}
				else
				{	// No valid perpendicular, probably outside line borders
					dDistance = ll[a].Start.DistanceTo(v);
					if (dDistance < dMinDistance)
					{
						dMinDistance = dDistance;
						vNearest = ll[a].Start;
					}
					dDistance = ll[a].End.DistanceTo(v);
					if (dDistance < dMinDistance)
					{
						dMinDistance = dDistance;
						vNearest = ll[a].End;
					}
				}
			}
		}

		#endregion
		#region Simplify

		/// <summary>
		/// Scan the Polyline and remove all unnecessary Vertices with a given maximum deviation
		/// </summary>
		/// <param name="dMargin">The maximum deviation</param>
		public void Simplify(double dMargin)
		{
			// Greedy pass from vertex 0: each step takes the longest run whose inner vertices stay
			// within dMargin of the unbounded chord, and may shift that chord onto its most
			// deviating outside vertex. If one chord would cover more than Count - 3 steps, the
			// convex hull is used instead. Closed input is closed again.
			int iFarthest, iCurrent;
			List<Vertex> lv = new List<Vertex>();
			Vertex vCurrent;
			Vertex v = new Vertex();
			Vector vVector = new Vector();
			Line currentLine = new Line();
			int iMaxDev;

			// Remember current closing setting
			bool bClosed = IsClosed();

			// Determine the vertex with the biggest angle
			SimplifyGetSmallestStartpoint();

			// Simplify
			iCurrent = 0;
			bool bImpossible = false;
			while (!bImpossible && iCurrent < Count - 1)
			{
				iFarthest = GetFarthestPoint(dMargin, iCurrent, out iMaxDev);
				// For example, with 10 vertices a chord spanning more than 7 steps switches to the
				// hull.
				if (iFarthest - iCurrent > Count - 3)
				{	// All points eliminated, not possible
					bImpossible = true;
				}
				else
				{	// Add new Line, adjust start point of next step of simplification
					currentLine.Set(this[iCurrent], this[iFarthest]);
					// The chord is translated so it runs through vertex iMaxDev instead of passing
					// inside it.
					if (iMaxDev != -1 && iFarthest - iCurrent > 1)
					{
						vCurrent = this[iMaxDev];
						currentLine.GetPerpendicular(vCurrent, out v);
						vVector.Set(v, vCurrent);
						currentLine.Translate(vVector);
					}
					// Place this line in the Polyline 
					lv.Add(currentLine.Start);
					lv.Add(currentLine.End);
					iCurrent = iFarthest;
				}
			}
			// Combine both
			if (bImpossible)
			{	// Too many points eliminated, use convex hull
				Polyline hull;
				// Convex Hull
				ConvexHullMelkman(out hull);
				Clear();
				AddRange(hull);
			}
			else
			{	// Remove the double Vertexes
				Clear();
				AddRange(lv);
				// Unshifted neighbouring chords share an endpoint that RemoveDoubles merges, while
				// shifted chords keep both ends.
				RemoveDoubles();
			}

			// Close (or not) the polyline
			if (bClosed)
			{
				Close();
			}
		}

		/// <summary>
		/// Find the Vertex which is furthest away from the given Vertex without
		/// deviating a given margin 
		/// 1. Find all 'inside' pionts
		/// 2. Find farthest
		/// 3. Shift perpendicular
		/// </summary>
		/// <param name="iStart">Startpoints</param>
		/// <param name="iMaxDev">
		/// Most deviating point (or -1 if not calculated)
		/// </param>
		/// <returns>The id of the vertex which is found</returns>
		private int GetFarthestPoint(double dMaximumDeviation, int iStart, out int iMaxDev)
		{
			// Returns the largest a for which every vertex strictly between iStart and a lies
			// within the deviation of the unbounded line iStart→a. The first failing a gives a -
			// 1, and near the end it returns Count - 1.
			bool bDone = false;
			Line lVector = new Line();
			double dMaxDev;
			double dDev;
			int iEnd = -1;
			Vector vector = new Vector();
			Vertex v = new Vertex();
			Vertex v2 = new Vertex();

			iMaxDev = -1;
			if (iStart >= Count - 2)
			{
				return Count - 1;
			}
			for (int a = iStart + 2; !bDone && a < Count; a++)
			{	// Build the near-farthest
				lVector.Set(this[iStart], this[a]);
				for (int b = iStart + 1; b < a; b++)
				{
					// A candidate that coincides with the start, as a closing vertex does, gives
					// no usable line, so its check is skipped.
					if (this[iStart].DistanceTo(this[a]) < _dPrecision)
					{	// Square shape, calculations can't continue, break and use last point
						break;
					}
					dDev = lVector.DistanceTo(this[b], true);
					if (dDev >= dMaximumDeviation)
					{	// Found a point that deviates to much
						bDone = true;
					}
				}
				if (bDone)
				{	// This is the near-farthest vertex
					iEnd = a - 1;
				}
			}
			if (!bDone)
			{
				iEnd = Count - 1;
			}

			// At this point iEnd is correctly set -> the vertix is found, having the farthest Bit on that vertex
			// For 2 reasons, we also need the vertex with the biggest deviation: 
			//  -so we don't pick this immediately as vertex, so we gain on calculation time
			//  -so we can't get a false isInside calculation because we need to shift the line slightly outside to assure a +dMax
			lVector.Set(this[iStart], this[iEnd]);
			// Only a vertex whose 0.002 nudge away from the chord lands outside the polygon can
			// become iMaxDev; it stays -1 if none does.
			dMaxDev = double.MinValue;
			iMaxDev = -1;
			for (int a = iStart + 1; a < iEnd; a++)
			{	// Scan all between points for the vertex that deviates from the straight Line the most 
				dDev = lVector.DistanceTo(this[a], true);// Allow searching beyond vector length
				if (dDev > dMaxDev)
				{	// Kijk of hij inside ligt
					lVector.GetPerpendicular(this[a], out v2);
					vector.Set(v2, this[a]);
					vector.SetLength(_dPrecision * 2);
					v.Set(this[a]);
					v.Translate(vector);
					if (!IsInside(v))
					{
						dMaxDev = dDev;
						iMaxDev = a;
					}
				}
			}
			return iEnd;
		}

		/// <summary>
		/// Rebuild the Polyline so it starts at the given Vertex
		/// </summary>
		private void SimplifyClockwise(int iIndex)
		{
			// Rebuild the Polyline
			List<Vertex> lv = new List<Vertex>();
			// Rotates the order so iIndex comes first, which places a repeated closing vertex in
			// the middle.
			if (iIndex == 0)
			{	// Already okidoki
				return;
			}
			// Rebuild	
			for (int a = iIndex; a < Count; a++)
			{
				lv.Add(this[a]);
			}
			for (int a = 0; a < iIndex; a++)
			{
				lv.Add(this[a]);
			}
			Clear();
			AddRange(lv);
		}

		/// <summary>
		/// Determine the Vertex for which the angle with the previous and next adjacent Vertices is the biggest 
		/// </summary>
		/// <returns>Index of the Vertex to rotate around</returns>
		private int SimplifyGetSmallestStartpoint()
		{
			// Returns the middle vertex with the largest AngleWith value between consecutive
			// segments, or -1 with fewer than 3 vertices.
			int iIndex = -1;
			double dCurrentAngle;
			double dMaxAngle = double.MinValue;
			Vector v1 = new Vector();
			Vector v2 = new Vector();

			for (int a = 0; a < Count - 2; a++)
			{
				v1.Set(this[a], this[a + 1]);
				v2.Set(this[a + 1], this[a + 2]);
				if (!ReferenceEquals(v1, v2))
				{
					dCurrentAngle = v1.AngleWith(v2);
					if (dCurrentAngle > dMaxAngle)
					{
						iIndex = a + 1;
						dMaxAngle = dCurrentAngle;
					}
				}
			}	
			return iIndex;
		}
		#endregion
		
		#region Scale

		/// <summary>
		/// Scale the Polyline relative to a Vertex
		/// </summary>
		public void Scale(Vertex vOrigin, double dFactor)
		{
			// Each vertex becomes vOrigin + (v - vOrigin)·dFactor, modified in place, so shared
			// vertex instances move too.
			Vector origin = new Vector();

			foreach (Vertex v in this)
			{
				origin.Set(vOrigin, v);
				if (!origin.IsNull)
				{	// A vertex on the origin stays there
					origin.SetLength(origin.GetLength() * dFactor);
				}
				v.Set(vOrigin + origin);
			}
		}

		#endregion
		#region ConvexHullMelkman

		/// <summary>
		/// Convex hull: reduce number of vertices to get convex hull
		/// </summary>
		public void ConvexHullMelkman(out Polyline pl)
		{
			// Melkman's hull for a simple polyline: output is a deque whose first and last entries
			// are both the latest hull vertex. Three or fewer vertices are returned as a copy.
			// Points on a hull edge are dropped because only Left counts as a turn.
			List<Vertex> output = new List<Vertex>();
			Line left = new Line();
			Line right = new Line();

			if (Count <= 3)
			{
				pl = (Polyline)Clone();
				return;
			}

			pl = new Polyline();

			left.Set(this[0], this[1]);
			Side sideLeft = ConvexHullSideOf(left.Start, left.End, this[2]);
			// Seeds the deque with the first triangle in one fixed turning order: 2,1,0,2 if
			// vertex 2 lies left of 0→1, otherwise 2,0,1,2.
			if (sideLeft == Side.Left)
			{
				output.Insert(0, (Vertex)this[2].Clone());
				output.Insert(0, (Vertex)this[0].Clone());
				output.Insert(0, (Vertex)this[1].Clone());
				output.Insert(0, (Vertex)this[2].Clone());
			}
			else
			{
				output.Insert(0, (Vertex)this[2].Clone());
				output.Insert(0, (Vertex)this[1].Clone());
				output.Insert(0, (Vertex)this[0].Clone());
				output.Insert(0, (Vertex)this[2].Clone());
			}
			Side sideRight;
			for (int a = 3; a < Count; a++)
			{	
				left.Set(output[output.Count - 1], output[output.Count - 2]);
				sideLeft = ConvexHullSideOf(left.Start, left.End, this[a]);
				right.Set(output[1], output[0]);
				sideRight = ConvexHullSideOf(right.Start, right.End, this[a]);

				// A point left of both end edges is inside the current hull, so nothing changes.
				if (sideLeft == Side.Left && sideRight == Side.Left)
				{	// The current point is inside
					continue;
				}
				else
				{	// Turn left		
					// Pops the back until the new point makes a left turn, then pushes it; the
					// front is handled the same way below.
					while (sideLeft != Side.Left)
					{
						output.RemoveAt(output.Count - 1);
						left.Set(output[output.Count - 1], output[output.Count - 2]);
						sideLeft = ConvexHullSideOf(left.Start, left.End, this[a]);
					}
				}

				output.Add((Vertex)this[a].Clone());
				// Turn right
				while (sideRight != Side.Left)
				{
					output.RemoveAt(0);
					right.Set(output[1], output[0]);
					sideRight = ConvexHullSideOf(right.Start, right.End, this[a]);
				}
				output.Insert(0, (Vertex)this[a].Clone());
			}
			pl.AddRange(output);
		}

		private Side ConvexHullSideOf(Vertex vertexLineStart, Vertex vertexLineEnd, Vertex vertexConvex)
		{
			Side result;

			result = ConvexHullSideOf(vertexLineStart.X, vertexLineStart.Y, vertexLineEnd.X, vertexLineEnd.Y, vertexConvex.X, vertexConvex.Y);
			return result;
		}

		private Side ConvexHullSideOf(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			double side;

			// Cross product sign, where Left means counter-clockwise with Y up. For example,
			// (0,0),(1,0),(0,1) gives 1, which is Left.
			side = (x2 - x1) * (y3 - y1) - (x3 - x1) * (y2 - y1);
			if (side > 0)
			{
				return Side.Left;
			}
			if (side < 0)
			{
				return Side.Right;
			}
			else
			{
				return Side.On;
			}
		}
		
		
		#endregion

		#region ICloneable Members

		/// <summary>Clone the Polyline in scope of ICloneable
		/// </summary>
		public object Clone()
		{
			// Deep copy of the vertices and Reference, whereas Set(Polyline) shares vertex
			// instances.
			Polyline pl = new Polyline();
			for (int a = 0; a < this.Count; a++)
			{
				pl.Add((Vertex)this[a].Clone());
			}
			pl.Reference = (Vertex)this._vReference.Clone();
			return pl;
		}

		public void Set(Polyline pl)
		{
			// Shares the vertex instances of pl and keeps this polyline's own Reference.
			Clear();
			AddRange(pl);
		}

		#endregion
	}
}
