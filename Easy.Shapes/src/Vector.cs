/*
 * Represents a 2D vector with double components, built from coordinates, from a single vertex,
 * from the difference of two vertices or vectors, or from a line's end minus its start. It offers
 * three angle measures: GetAngle via Atan2, AngleWith via the dot product, and GetAngleClockwise,
 * which extends AngleWith to a full turn. It also provides length, normalization, normal,
 * projection, scaling and addition.
 */
using System;
using Mathematics;
namespace Easy.Shapes 
{
	public class Vector
	{
		#region private data
		private double _dX;
		private double _dY;
		#endregion

		#region constructors
		public Vector()
		{

		}
		public Vector(double dX, double dY)
		{
			this._dX = dX;
			this._dY = dY;
		}
		/// <summary>
		/// Points from vertexA to vertexB (B minus A); the vector overload follows the same order.
		/// </summary>
		public Vector(Vertex vertexA, Vertex vertexB)
		{
			Set(vertexA, vertexB);
		}
		public Vector(Vertex vertex)
		{
			Set(vertex);
		}
		public Vector(Line line)
		{
			this._dX = line.End.X - line.Start.X;
			this._dY = line.End.Y - line.Start.Y;
		}
		public Vector(Vector vector)
		{
			this._dX = vector.X;
			this._dY = vector.Y;
		}
		public Vector(Vector vectorA, Vector vectorB)
		{
			Set(vectorA, vectorB);
		}

		#endregion
		#region methods
        /// <summary>
        /// Gets the angle in radians relative to the x axis.
        /// Direction of angle is according to normal trig.
        /// </summary>
        /// <returns></returns>
		public double GetAngle()
		{
            return Math.Atan2(_dY, _dX);
		}
		/// <summary>
		/// Returns the unsigned angle between the two directions, in the range 0 to π. For example,
		/// Atan2 values of 170° and -170° differ by 340°, which folds to 20°.
		/// </summary>
		public double GetAngle(Vector vectorOther)
		{
            double angle = Math.Abs(GetAngle() - vectorOther.GetAngle());
            return angle > Math.PI ? 2 * Math.PI - angle : angle;
		}

        /// <summary>
        /// Uses acos of the normalized dot product, giving 0 to π. The value is clamped to [-1, 1]
        /// because rounding can push it slightly outside and make Acos return NaN.
        /// </summary>
        public double AngleWith(Vector other)
        {
            if (this.IsNull || other.IsNull)
                throw new Exception("not valid if one is the null vector");
            double dValue = this.DotProduct(other) / (System.Math.Sqrt(this.Squared()) * System.Math.Sqrt(other.Squared()));
            if (dValue > 1)
                dValue = 1.0;
            else if (dValue < -1)
                dValue = -1.0;
            return System.Math.Acos(dValue);
        }

        /// <summary>
        /// Gets the angle (in radians) from "this" (as start) to vectorOther (as destination).
        /// </summary>
        /// <param name="vectorOther"></param>
        /// <returns></returns>
        public double GetAngleClockwise(Vector vectorOther)
        {
            if (this.IsNull || vectorOther.IsNull)
                return 0;

            double angle = AngleWith(vectorOther);
            //Square vector going clockwise is (Y, -X)
            if (this.DotProduct(new Vector(vectorOther.Y,-vectorOther.X)) > 0)
                angle = 2 * Math.PI - angle;

            return angle;
        }
		public bool IsNull
		{
			get
			{
				return (_dX == 0 && _dY == 0);
			}
		}
		public void Set(Vertex vertex)
		{
			this._dX = vertex.X;
			this._dY = vertex.Y;
		}
		public void Set(Vertex vertexA, Vertex vertexB)
		{
			this._dX = vertexB.X - vertexA.X;
			this._dY = vertexB.Y - vertexA.Y;
		}
		public void Set(Vector vectorA, Vector vectorB)
		{
			this._dX = vectorB.X - vectorA.X;
			this._dY = vectorB.Y - vectorA.Y;
		}
		public void Set(double dX, double dY)
		{
			this._dX = dX;
			this._dY = dY;
		}
		#endregion
		#region properties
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
		#region methods
		public double Squared()
		{
			return _dX * _dX + _dY * _dY;
		}
		public double GetMagnitude()
		{
			return System.Math.Sqrt(this.Squared());
		}
		/// <summary>
		/// Scales to the requested length while keeping direction, which requires a non-zero
		/// current length.
		/// </summary>
		public void SetLength(double dLength)
		{
			double dblModulation = dLength / GetMagnitude();
			this._dX *= dblModulation;
			this._dY *= dblModulation;
		}
		public double GetLength()
		{
			return System.Math.Sqrt(_dX * _dX + _dY * _dY);
		}
		/// <summary>
		/// Turns the vector a quarter turn clockwise, so (1,0) becomes (0,-1); this matches the
		/// rotation used in GetAngleClockwise.
		/// </summary>
		public Vector GetNormal()
		{
			Vector vNormal = new Vector();
			vNormal._dX = _dY;
			vNormal._dY = -_dX;
			return vNormal;
		}
		/// <summary>
		/// Projects the argument onto this vector's direction. For this = (2,0) and vector = (3,4),
		/// the scale is 6/4 = 1.5, giving (3,0).
		/// </summary>
		public Vector Project(Vector vector)
		{
			double scaler;
			double vectorSquared = this.Squared();
			scaler = this.DotProduct(vector) / vectorSquared;
			return (this * scaler);
		}
		public float Magnitude
		{
			get
			{
				return (float)System.Math.Sqrt(this.X*this.X + this.Y*this.Y);
			}
		}
		/// <summary>
		/// Divides by the single-precision Magnitude rather than the double GetMagnitude, so the
		/// resulting length is only approximately 1.
		/// </summary>
		public void Normalize()
		{
			float len = Magnitude;
			X /= len;
			Y /= len;
		}
		public double DotProduct(Vector vector) 
		{
			return (this.X * vector.X + this.Y * vector.Y);
		}


        public double DotProduct(Vertex vertex)
        {
            Vector vector = new Vector(vertex);
            return DotProduct(vector);
        }

		public void Invert()
		{
			this.X = -this.X;
			this.Y = -this.Y;
		}

		#region operators
		public static Vector operator *(Vector original, double multiplier)
		{
			Vector vectorResult = new Vector();
			vectorResult.X = original.X * multiplier;
			vectorResult.Y = original.Y * multiplier;
			return vectorResult;
		}
		public static Vector operator +(Vector a, Vector b)
		{
			return new Vector(a.X + b.X, a.Y + b.Y);
		}
		#endregion
		#endregion
	}
}
