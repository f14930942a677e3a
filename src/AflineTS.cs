using System;
using System.Collections;

namespace LSATF
{
	/// <summary>
	/// A point of an iterated function system
	/// </summary>
	public class PointAF
	{
		public float X;
		public float Y;

		public PointAF(float x, float y)
		{
			X = x;
			Y = y;
		}
	}
	/// <summary>
	/// An affine transformation system: the transformations of an IFS
	/// </summary>
	public class AflineTS
	{
		// rows of {index, a, b, c, d, e, f}
		private ArrayList matrix;

		/// <summary>
		/// Creates the system from the matrix of the IFS preferences
		/// </summary>
		/// <param name="mat">ArrayList of double[7] rows: index, a, b, c, d, e, f</param>
		public AflineTS(ArrayList mat)
		{
			matrix = mat;
		}
		/// <summary>
		/// Applies one transformation, picked uniformly at random, to a point
		/// </summary>
		/// <param name="r">Random generator that picks the transformation</param>
		/// <param name="p">The point</param>
		/// <returns>The new point (a*x + b*y + e, c*x + d*y + f)</returns>
		public PointAF doIFS(Random r, PointAF p)
		{
			double[] t = (double[])matrix[r.Next(matrix.Count)];
			return new PointAF((float)(t[1]*p.X + t[2]*p.Y + t[5]), (float)(t[3]*p.X + t[4]*p.Y + t[6]));
		}
	}
}
