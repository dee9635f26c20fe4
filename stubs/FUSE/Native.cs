// Stand-in for the native engine objects that FUSE.CLI's ChunkReader and MegaFile wrap: the
// native engine can't be had here. The chunk reader does the real work on the stream; the
// archive only holds its stream.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace FUSE
{
	/// <summary>
	/// A chunk file is a sequence of nodes, each an 8-byte header (uint32 type, uint32 size,
	/// little-endian) and size bytes of data; a set top bit of size marks data made of nodes.
	/// </summary>
	internal struct ChunkReader
	{
		public IntPtr Stream;
		public uint Size;
		public bool Open;
	}

	internal struct MegaFile
	{
		public IntPtr Stream;
	}

	internal static unsafe class Native
	{
		private const uint NODE_HAS_CHILDREN = 0x80000000u;

		public static ChunkReader* CreateChunkReader(Stream stream)
		{
			ChunkReader* reader = (ChunkReader*)Marshal.AllocHGlobal(sizeof(ChunkReader));
			*reader = new ChunkReader();
			reader->Stream = GCHandle.ToIntPtr(GCHandle.Alloc(stream));
			return reader;
		}

		/// <summary>
		/// Opens the next node in file order: over the open node's data, or into its children.
		/// False at the end of the stream.
		/// </summary>
		public static bool OpenNode(ChunkReader* reader)
		{
			Stream stream = (Stream)GCHandle.FromIntPtr(reader->Stream).Target;
			if (reader->Open && (reader->Size & NODE_HAS_CHILDREN) == 0)
			{
				stream.Seek(reader->Size, SeekOrigin.Current);
			}

			byte[] header = new byte[8];
			int read = 0;
			int count;
			while (read < header.Length && (count = stream.Read(header, read, header.Length - read)) > 0)
			{
				read += count;
			}

			reader->Open = read == header.Length;
			if (reader->Open)
			{
				reader->Size = ReadUInt32(header, 4);
			}
			return reader->Open;
		}

		private static uint ReadUInt32(byte[] data, int offset)
		{
			return data[offset] | (uint)data[offset + 1] << 8 | (uint)data[offset + 2] << 16 | (uint)data[offset + 3] << 24;
		}

		/// <summary>
		/// Releases the reader; bit 0 of flags frees its memory too.
		/// </summary>
		public static void ReleaseChunkReader(ChunkReader* reader, uint flags)
		{
			GCHandle.FromIntPtr(reader->Stream).Free();
			if ((flags & 1u) != 0)
			{
				Marshal.FreeHGlobal((IntPtr)reader);
			}
		}

		public static MegaFile* CreateMegaFile(Stream stream)
		{
			MegaFile* file = (MegaFile*)Marshal.AllocHGlobal(sizeof(MegaFile));
			file->Stream = GCHandle.ToIntPtr(GCHandle.Alloc(stream));
			return file;
		}

		public static void ReleaseMegaFile(MegaFile* file)
		{
			GCHandle.FromIntPtr(file->Stream).Free();
			Marshal.FreeHGlobal((IntPtr)file);
		}
	}
}
