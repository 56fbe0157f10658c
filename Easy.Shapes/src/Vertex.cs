/*
 * Represents a mutable 2D point with double coordinates. It supports copying, translation by a
 * vector or offsets, rotation through a Matrix, tolerance-based equality and distance to a point
 * or a line.
 */
using System;

namespace Easy.Shapes 
{
	/// <summary>
	/// Summary description for Vertex.
	/// </summary>
    [System.Serializable]
    public class Vertex : System.ICloneable
	{
		#region data
		private double _dX;
		private double _dY;
		#endregion

		#region constructors
		public Vertex()
		{
		}
		public Vertex(Vertex vOrigin)
		{
			Set(vOrigin);
		}
		public Vertex(double dX, double dY)
		{
			Set(dX, dY);
		}
		#endregion
		#region methods
		public void Set(Vertex vOrigin)
		{
			this._dX = vOrigin.X;
			this._dY = vOrigin.Y;
		}
		public void Set(Vector vector)
		{
			this._dX = vector.X;
			this._dY = vector.Y;
		}
		public void Set(double dX, double dY)
		{
			this._dX = dX;
			this._dY = dY;
		}


    
        #endregion

        #region static
        public static Vertex Origin
        {
            get
            {
                return new Vertex(0,0);
            }
        }
        public double X
        {
            get
            {
                return this._dX;
            }
            set
            {
                this._dX = value;
            }
        }
        public double Y
        {
            get
            {
                return this._dY;
            }
            set
            {
                this._dY = value;
            }
        }
		#endregion
		#region operators
		/// <summary>
		/// Returns vertex moved according to the vector translation.
		/// </summary>
		/// <param name="vertex">Starting vertex</param>
		/// <param name="vector">Vector to represent translation</param>
		/// <returns>A new vertex moved according to the vector translation</returns>
		public static Vertex operator +(Vertex vertex, Vector vector)
		{
			Vertex vertexReturn = new Vertex(vertex.X, vertex.Y);
			vertexReturn.Translate(vector);
			return vertexReturn;
		}
		#endregion
		#region methods
		/// <summary>
		/// A custom tolerance test, separate from object.Equals: the points are equal when their
		/// distance is at most dPrecision, so the boundary is inclusive.
		/// </summary>
		public bool Equals(Vertex vOther, double dPrecision)
		{
			if(this.DistanceTo(vOther) <= dPrecision)
				return true;
			return false;
		}
		public double DistanceTo(Vertex vOther)
		{
			double dXareaDiff = vOther.X - _dX;
			double dYareaDiff = vOther.Y - _dY;
			return Math.Sqrt(dXareaDiff*dXareaDiff + dYareaDiff*dYareaDiff);
		}

		public void RotateDegrees(double dDegrees)
		{
			double dAngle = Mathematics.General.GetRadian(dDegrees);
			Rotate(dAngle);
		}
		public void RotateDegrees(double dDegrees, Vertex vPointOfRotation)
		{
			double dAngle = Mathematics.General.GetRadian(dDegrees);
			Rotate(dAngle, vPointOfRotation);
		}
		/// <summary>
		/// Rotates about the origin by building the same Matrix path with (0,0) as the centre.
		/// </summary>
		public void Rotate(double dAngle)
		{
			Vertex vRotationAroundThisPointOffset = new Vertex();
			vRotationAroundThisPointOffset.Set(0, 0);
			Rotate(dAngle, vRotationAroundThisPointOffset);
		}
		public void Rotate(double dAngle, Vertex vPointOfRotation)
		{
			Matrix m = new Matrix();
			m.Rotate(dAngle, vPointOfRotation);
			this.TransForm(m);
		}

        public void Translate(double dX, double dY)
        {
            _dX = _dX + dX;
            _dY = _dY + dY;
        }

		public void Translate(Vector vector)
		{
			Translate(vector.X, vector.Y);
		}

		/// <summary>
		/// Applies x' = m0·x + m3·y + m6 and y' = m1·x + m4·y + m7, so entries 6 and 7 act as the
		/// translation. Both results go into a temporary first because the new Y still needs the
		/// old X.
		/// </summary>
		public void TransForm(Matrix matrix)
		{
			Vertex vTemp = new Vertex();

            vTemp.X = matrix[0] * _dX + matrix[3] * _dY + matrix[6];
			vTemp.Y = matrix[1] * _dX + matrix[4] * _dY + matrix[7];
            _dX = vTemp.X;
            _dY = vTemp.Y;
		}


		/// <summary>
		/// The nearest point comes from Line.ProjectPerpendicular, and bPerpendicular passes on
		/// that call's result unchanged.
		/// </summary>
		public double DistanceTo( Line l, out  Vertex vShortestPointToLine, out bool bPerpendicular)
		{
			//shortest distance from a line to a point
			//=========================================
			bPerpendicular = l.ProjectPerpendicular(this, out  vShortestPointToLine);
			return this.DistanceTo(vShortestPointToLine);
		}
        #endregion

        #region ICloneable Members

        public object Clone()
        {
             Vertex v = new Vertex(this);
             return v;
        }
        #endregion
	}
}
