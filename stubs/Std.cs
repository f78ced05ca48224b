// Stand-in for the MSVC standard library: the container types, std::string's append and compare, and a stream that collects its text.
using System;

namespace std
{
	internal struct bb { }
	internal struct be { }
	internal struct bl { }
	internal struct bn
	{
		internal struct _Bxty { }
	}
	internal struct ay { }
	internal struct bq { }
	internal struct bk { }
	internal struct gb { }
	internal struct ga { }
	internal struct fy { }
	internal struct bm
	{
		internal struct _Bxty { }
	}
	internal struct bf { }
	internal struct bp { }
	internal struct ee { }
	internal struct bi { }
	internal struct ec { }
	internal struct bg { }
}

internal partial class Module1
{
	internal static void bst()
	{
		throw new InvalidOperationException("vector too long");
	}

	/// <summary>
	/// Appends count chars. Past the capacity the text moves to a new heap buffer, growing by half at least;
	/// in the heap form the first word points to it and the other 12 inline bytes are zero.
	/// </summary>
	internal unsafe static std.ay* ccz(std.ay* p, sbyte* text, uint count)
	{
		byte* s = (byte*)(int)p;
		uint length = *(uint*)(s + 16);
		uint capacity = *(uint*)(s + 20);
		byte* buffer = capacity >= 16u ? (byte*)*(int*)s : s;
		byte* target = buffer;
		if (length + count > capacity)
		{
			capacity = Math.Max(length + count, capacity + capacity / 2u) | 15u;
			target = (byte*)@new(capacity + 1u);
			Buffer.MemoryCopy(buffer, target, length, length);
		}
		Buffer.MemoryCopy((byte*)(int)text, target + length, count, count);
		target[length + count] = 0;
		if (target != buffer)
		{
			if (buffer != s)
			{
				delete(buffer);
			}
			new Span<byte>(s, 16).Clear();
			*(int*)s = (int)target;
			*(uint*)(s + 20) = capacity;
		}
		*(uint*)(s + 16) = length + count;
		return p;
	}

	internal unsafe static int cgy(sbyte* left, uint leftLength, sbyte* right, uint rightLength)
	{
		return new ReadOnlySpan<byte>((byte*)(int)left, (int)leftLength).SequenceCompareTo(new ReadOnlySpan<byte>((byte*)(int)right, (int)rightLength));
	}

	/// <summary>
	/// The stand-in stream is a std::string at its start that collects all that is written.
	/// </summary>
	internal unsafe static std.bg* chd(std.bg* stream, sbyte* text, uint count)
	{
		ccz((std.ay*)stream, text, count);
		return stream;
	}

	internal unsafe static void cgl(std.ee* p)
	{
	}

	internal unsafe static void dcn(std.bi* p)
	{
	}
}
