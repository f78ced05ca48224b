// Stand-in for the MSVC C runtime: operator new and delete on one heap below 2 GB, and the runtime calls the code makes.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	private const int ArenaSize = 64 << 20;
	private static readonly object heapLock = new object();
	private static int heapNext;
	private static int heapEnd;
	private static int freeList;

	[DllImport("libc")]
	private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

	/// <summary>
	/// Blocks carry an 8-byte header: +0 the usable size, +4 the next free block while on the free list.
	/// The arena is taken whole at the first free 64 MiB from 0x10000000 on, so every address fits in 31 bits.
	/// A block comes back zeroed; null when the arena has no room.
	/// </summary>
	internal unsafe static void* @new(uint size)
	{
		ulong need = Math.Max(8UL, ((ulong)size + 7UL) & ~7UL);
		lock (heapLock)
		{
			for (int address = 0x10000000; heapEnd == 0 && address < 0x80000000 - ArenaSize; address += ArenaSize)
			{
				if (mmap(address, ArenaSize, 3, 0x100022, -1, 0) == address)
				{
					heapNext = address;
					heapEnd = address + ArenaSize;
				}
			}
			int previous = 0;
			for (int block = freeList; block != 0; previous = block, block = *(int*)(block + 4))
			{
				if (*(uint*)block >= need)
				{
					if (previous != 0)
					{
						*(int*)(previous + 4) = *(int*)(block + 4);
					}
					else
					{
						freeList = *(int*)(block + 4);
					}
					NativeMemory.Clear((void*)(block + 8), *(uint*)block);
					return (void*)(block + 8);
				}
			}
			if (need + 8UL > (ulong)(heapEnd - heapNext))
			{
				return null;
			}
			int fresh = heapNext;
			heapNext += (int)need + 8;
			*(uint*)fresh = (uint)need;
			return (void*)(fresh + 8);
		}
	}

	internal unsafe static void delete(void* p)
	{
		int block = (int)p - 8;
		if ((int)p != 0)
		{
			lock (heapLock)
			{
				*(int*)(block + 4) = freeList;
				freeList = block;
			}
		}
	}

	internal unsafe static void delete(void* p, uint size)
	{
		delete(p);
	}

	internal unsafe static void* cvt(uint size)
	{
		return @new(size);
	}

	internal unsafe static void cyd(void* p)
	{
		delete(p);
	}

	internal static void _invalid_parameter_noinfo_noreturn()
	{
		throw new ArgumentException("invalid parameter");
	}

	/// <summary>
	/// Code page 936: a lead byte 0x81-0xFE followed by a non-zero byte makes one two-byte character.
	/// </summary>
	internal unsafe static byte* _mbsinc(byte* current)
	{
		byte* s = (byte*)(int)current;
		return s + ((s[0] >= 0x81 && s[0] <= 0xFE && s[1] != 0) ? 2 : 1);
	}
}
