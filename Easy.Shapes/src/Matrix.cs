/*
 * Stores a 3x3 affine transform as nine doubles in row-major order and builds it by appending
 * operations: Translate and Rotate multiply the current matrix on the right, so for a row vector
 * [x y 1] multiplied on the left the earliest call applies first. Reset restores the identity.
 */
using System;
using System.Collections.Generic;

namespace Easy.Shapes
{
    public class Matrix
    {
        // 3x3 matrix with the 3rd column always equal to [0 0 1] representing translation (source: wpf)
        private double[] z;

        // constructors
        public Matrix()
        {
            z = new double[9];
            Reset();
        }

        public void Reset()
        {
            z[0] = 1;
            z[1] = 0;
            z[2] = 0;
            z[3] = 0;
            z[4] = 1;
            z[5] = 0;
            z[6] = 0;
            z[7] = 0;
            z[8] = 1;
        }

        public double this[int iIndex]
        {
            get { return z[iIndex]; }
            set { z[iIndex] = value; }
        }

        public double this[int iColumn, int iRow]
        {
            // Index is column + row·3, so [2, 0] reads z[2].
            get { return z[iColumn + iRow * 3]; }
            set { z[iColumn + iRow * 3] = value; }
        }

        public void Rotate(double angle, Vertex pointOfRotation)
        {
            // Appends move-to-origin, rotation and move-back, so the rotation pivots about
            // pointOfRotation.
            Translate(-pointOfRotation.X, -pointOfRotation.Y);
            Rotate(angle);
            Translate(pointOfRotation.X, pointOfRotation.Y);
        }

        public void Rotate(double dAngle)
        {
            double[] t = new double[9];
            double cos = Math.Cos(dAngle);
            double sin = Math.Sin(dAngle);
            // From the identity, Rotate(π/2) gives rows (0,1,0), (-1,0,0), (0,0,1), sending [1 0
            // 1] to [0 1 1], a counterclockwise quarter turn.
            t[0] = cos;
            t[1] = sin;
            t[2] = 0;
            t[3] = -sin;
            t[4] = cos;
            t[5] = 0;
            t[6] = 0;
            t[7] = 0;
            t[8] = 1;
            MultiplyBy(t);
        }

        // single operations
        public void Translate(double dX, double dY)
        {
            // Equals right-multiplying by a matrix with dX, dY in its bottom row: each row gains
            // dX or dY times its last column.
            for (int i = 0; i < 3; i++)
            {
                z[i * 3] = z[i * 3] + (dX * z[i * 3 + 2]);
                z[i * 3 + 1] = z[i * 3 + 1] + (dY * z[i * 3 + 2]);
            }
        }

        // multiple operations
        public void MultiplyBy(Matrix matrix)
        {
            MultiplyBy(matrix.z);
        }

        private void MultiplyBy(double[] B)
        {
            int i, j, k;
            double[] A = new double[9];
            // z is copied first because its entries are overwritten while the product still reads
            // them.
            z.CopyTo(A, 0);
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    z[3 * i + j] = 0;
                    for (k = 0; k < 3; k++)
                    {
                        z[3 * i + j] += A[3 * i + k] * B[3 * k + j];
                    }
                }
            }
        }

        public void CopyTo(double[] array, int index)
        {
            // Copies all nine values, so the target needs room from index onward.
            Array.Copy(z, 0, array, index, z.Length);
        }
    }
}
