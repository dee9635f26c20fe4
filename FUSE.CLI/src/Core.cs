/*
 * Plain data structs with public fields and no behaviour: a box given by Min and Max corners, a
 * ray, and a mesh vertex.
 */
using System;
using System.Drawing;

namespace FUSE.CLI
{
	public struct BoundingBox
	{
		public Vector3 Min;
		public Vector3 Max;
	}

	public struct Ray
	{
		/// <summary>
		/// Typed as ValueType, so any struct fits here, stored boxed.
		/// </summary>
		public ValueType From;
		public ValueType Dir;
	}

	public struct Vertex
	{
		public Vector3 Position;
		public Vector3 Normal;
		public Vector2 TexCoord;
		public Vector3 Tangent;
		public Vector3 Binormal;
		public Color Color;
		/// <summary>
		/// Four bone slots; each BoneIndexN is paired with BoneWeightN by suffix.
		/// </summary>
		public byte BoneIndex0;
		public byte BoneIndex1;
		public byte BoneIndex2;
		public byte BoneIndex3;
		public float BoneWeight0;
		public float BoneWeight1;
		public float BoneWeight2;
		public float BoneWeight3;
	}
}
