// Stand-in for ATL's CString: one word, the pointer to its zero-terminated text in the heap.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	internal struct az { }
	internal struct bj { }
}

internal partial class Module1
{
	internal unsafe static int cyf(ATL.bj* str)
	{
		return MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)*(int*)(int)str).Length;
	}

	internal unsafe static sbyte cvl(ATL.bj* str, int index)
	{
		return ((sbyte*)*(int*)(int)str)[index];
	}

	/// <summary>
	/// Removes count chars at index, clipped to the end, and returns the new length.
	/// </summary>
	internal unsafe static int dbu(ATL.az* str, int index, int count)
	{
		byte* text = (byte*)*(int*)(int)str;
		int length = cyf((ATL.bj*)str);
		count = Math.Min(count, length - index);
		if (count <= 0)
		{
			return length;
		}
		Buffer.MemoryCopy(text + index + count, text + index, length - index + 1, length - index - count + 1);
		return length - count;
	}

	/// <summary>
	/// Index of ch at or after start; -1 when there is none or start is past the end.
	/// </summary>
	internal unsafe static int dbr(ATL.az* str, sbyte ch, int start)
	{
		int length = cyf((ATL.bj*)str);
		if (start > length)
		{
			return -1;
		}
		int found = new ReadOnlySpan<byte>((byte*)*(int*)(int)str + start, length - start).IndexOf((byte)ch);
		return found < 0 ? -1 : start + found;
	}
}
