/*
 * Supplies 2D and 3D double vectors and degree/radian conversion. Vector3 works in radians
 * throughout, and FromZAngleTilt is the inverse of ZAngle and Tilt. Vector2.Angle returns degrees.
 */
using System;

namespace FUSE.CLI
{
	public struct Vector2
	{
		public double X;
		public double Y;

		public Vector2(double x, double y)
		{
			X = x;
			Y = y;
		}

		/// <summary>
		/// The direction in degrees, counter-clockwise from the X axis.
		/// </summary>
		public double Angle()
		{
			return Radians.ToDegrees(Math.Atan2(Y, X));
		}
	}

	public struct Vector3
	{
		public double X;
		public double Y;
		public double Z;

		public Vector3(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		/// <summary>
		/// The unit vector with the heading zAngle around Z and the tilt above the XY plane, both
		/// in radians.
		/// </summary>
		public static Vector3 FromZAngleTilt(double zAngle, double tilt)
		{
			// Example: zAngle 90 degrees and tilt 0 give about (0, 1, 0). A tilt of 90 degrees
			// gives about (0, 0, 1) whatever the heading.
			return new Vector3(Math.Cos(zAngle) * Math.Cos(tilt), Math.Sin(zAngle) * Math.Cos(tilt), Math.Sin(tilt));
		}

		public double ZAngle()
		{
			return Math.Atan2(Y, X);
		}

		public double Tilt()
		{
			// Atan2 means the vector need not be unit length, and the result stays between -pi/2
			// and pi/2.
			return Math.Atan2(Z, Math.Sqrt(X * X + Y * Y));
		}

		public double Length()
		{
			return Math.Sqrt(Dot(this));
		}

		public Vector3 Normalize()
		{
			// A zero vector has length 0, so every component becomes NaN.
			return this / Length();
		}

		public double Dot(Vector3 v)
		{
			return X * v.X + Y * v.Y + Z * v.Z;
		}

		public Vector3 Cross(Vector3 v)
		{
			// The product is right-handed: X cross Y gives Z.
			return new Vector3(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Vector3 operator *(Vector3 v, double s)
		{
			return new Vector3(v.X * s, v.Y * s, v.Z * s);
		}

		public static Vector3 operator /(Vector3 v, double s)
		{
			return new Vector3(v.X / s, v.Y / s, v.Z / s);
		}
	}

	public static class Radians
	{
		public static double FromDegrees(double degrees)
		{
			return degrees * Math.PI / 180.0;
		}

		public static double ToDegrees(double radians)
		{
			return radians * 180.0 / Math.PI;
		}
	}
}
