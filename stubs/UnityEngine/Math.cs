// Stand-in for the Unity engine, which is not on this machine: vectors and rotations, with the math
// handed to System.Numerics (Euler angles turn about Z, then X, then Y, as in Unity).
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
		public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
		public static Vector3 operator *(Vector3 v, float d) => N.Vector3.Multiply(v, d);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 toTarget = N.Vector3.Subtract(target, current);
			float distance = toTarget.Length();
			return distance <= maxDistanceDelta ? target : N.Vector3.Add(current, toTarget * (maxDistanceDelta / distance));
		}

		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		const float Deg2Rad = MathF.PI / 180f;

		public static Quaternion identity => N.Quaternion.Identity;

		public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
		public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);

		public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);

		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad);

		// Turns the z axis toward forward, keeping up upward.
		public static Quaternion LookRotation(Vector3 forward)
		{
			// Unity's LookRotation also takes an upward vector. This one takes only the forward
			// direction and adds no roll, which is what Unity gives with its default up.
			float level = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Atan2(forward.y, level), 0f);
		}
	}
}
