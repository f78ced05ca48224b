/*
 * Helpers that place byte strings and std::string objects in the code's heap, where its 32-bit
 * pointer casts hold, and that read a std::string back through bwf and its length word at +16.
 */
using System;
using System.Text;

/// <summary>
/// Builds the code's native objects in its heap below 2 GB.
/// </summary>
internal static unsafe class Native
{
	internal static sbyte* Bytes(byte[] bytes)
	{
		// The extra zeroed byte ends the text.
		byte* text = (byte*)Module1.@new((uint)bytes.Length + 1u);
		bytes.CopyTo(new Span<byte>(text, bytes.Length));
		return (sbyte*)text;
	}

	internal static std.ay* StdString(string text)
	{
		std.ay* s = (std.ay*)Module1.@new(24u);
		Module1.bxe(s);
		return Module1.ccz(s, Bytes(Encoding.UTF8.GetBytes(text)), (uint)Encoding.UTF8.GetByteCount(text));
	}

	internal static string Text(std.ay* s)
	{
		return Encoding.UTF8.GetString((byte*)(int)Module1.bwf(s), *(int*)((byte*)s + 16));
	}
}
