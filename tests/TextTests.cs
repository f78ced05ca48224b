/*
 * Tests the CString score cleanup, the message sink, the UTF-8 to UTF-16 browser strings, and the
 * map lookup, string append and stream writes, each on objects built by hand in the code's heap.
 * Helper methods lay out a one-word CString and the map nodes so the code reads them at its native
 * offsets.
 */
using System;
using System.IO;
using System.Text;

public unsafe class TextTests
{
	private static ATL.az* CString(string text)
	{
		int* str = (int*)Module1.@new(4u);
		*str = (int)Native.Bytes(Encoding.UTF8.GetBytes(text));
		return (ATL.az*)str;
	}

	private static string Text(ATL.az* str)
	{
		return new string((sbyte*)*(int*)str);
	}

	[Fact]
	public void ScoreCleanUpRemovesBarSpansAndOneTrailingSpace()
	{
		ATL.az* score = CString("a|x|b|y|c");
		Module1.cfb(null, score);
		Assert.Equal("abc", Text(score));
		// A single bar has no pair, so cfb keeps it, and cfa drops only one of the two trailing
		// spaces.
		score = CString("a|b  ");
		Module1.cfb(null, score);
		Module1.cfa(null, score);
		Assert.Equal("a|b ", Text(score));
	}

	[Fact]
	public void MessageReachesStandardError()
	{
		TextWriter error = Console.Error;
		StringWriter shown = new StringWriter();
		Console.SetError(shown);
		Module1.chk(CString("Recording saved"));
		Console.SetError(error);
		Assert.Equal("Recording saved", shown.ToString().Trim());
	}

	[Fact]
	public void BrowserGetsUtf16AndEmptyTextClears()
	{
		fv* target = (fv*)Module1.@new(12u);
		// The second text is longer than sixteen bytes, so its std::string is in heap form.
		foreach (string text in new[] { "é中", "score é中 longer than sixteen bytes" })
		{
			Assert.True(Module1.bwz(target, Native.StdString(text)));
			byte* converted = (byte*)*(int*)((byte*)target + 4);
			Assert.Equal(text, new string((char*)*(int*)converted, 0, *(int*)(converted + 4)));
		}
		byte* cefString = (byte*)*(int*)((byte*)target + 4);
		Assert.True(Module1.bwz(target, Native.StdString("")));
		// Empty text leaves the converted string with no text pointer and a length of zero.
		Assert.Equal(0, *(int*)cefString);
		Assert.Equal(0, *(int*)(cefString + 4));
		Module1.bxa(target);
		Assert.Equal(0, *(int*)((byte*)target + 4));
		byte* settings = (byte*)Module1.@new(192u);
		Module1.btt(Native.StdString("serif"), (_cef_string_utf16_t*)(settings + 180));
		Module1.bxv((_cef_browser_settings_t*)settings);
		Assert.Equal(0, *(int*)(settings + 180));
		std.ay* s = Native.StdString("a text past fifteen bytes");
		Module1.bxe(s);
		// After bxe the long string reads from its inline bytes again, with length 0.
		Assert.Equal((int)s, (int)Module1.bwf(s));
		Assert.Equal("", Native.Text(s));
	}

	private static byte* Node(string key, byte* head)
	{
		// A node keeps left, parent and right at +0, +4 and +8 and its key std::string at +16.
		// Each link starts at the head, which stands for no child.
		byte* node = (byte*)Module1.@new(44u);
		*(int*)node = (int)head;
		*(int*)(node + 4) = (int)head;
		*(int*)(node + 8) = (int)head;
		Module1.bxe((std.ay*)(node + 16));
		Module1.ccz((std.ay*)(node + 16), Native.StdString(key));
		return node;
	}

	[Fact]
	public void MapLowerBoundAppendAndStream()
	{
		byte* head = (byte*)Module1.@new(44u);
		*(head + 13) = 1;
		byte* d = Node("d", head);
		byte* b = Node("b", head);
		byte* a = Node("a", head);
		byte* e = Node("e", head);
		*(int*)(head + 4) = (int)d;
		*(int*)d = (int)b;
		*(int*)(d + 8) = (int)e;
		*(int*)b = (int)a;
		int* map = (int*)Module1.@new(8u);
		map[0] = (int)head;
		map[1] = 4;
		Assert.Equal((int)a, (int)Module1.cgz((std.ec*)map, Native.StdString("a")));
		Assert.Equal((int)b, (int)Module1.cgz((std.ec*)map, Native.StdString("b")));
		// cgz gives the first key not less than the one sought: "c" finds d, and "f", which is
		// past all keys, gives the head.
		Assert.Equal((int)d, (int)Module1.cgz((std.ec*)map, Native.StdString("c")));
		Assert.Equal((int)head, (int)Module1.cgz((std.ec*)map, Native.StdString("f")));
		Module1.bwu((std.gb*)map);
		std.ay* text = Native.StdString("0123456789");
		Module1.ccz(text, Native.StdString("abcdefghij"));
		Assert.Equal("0123456789abcdefghij", Native.Text(text));
		std.bg* stream = (std.bg*)Module1.@new(24u);
		Module1.bxe((std.ay*)stream);
		Module1.cgv(stream, Native.StdString("score "));
		Module1.cgv(Module1.cgv(stream, text), Native.StdString("!"));
		Assert.Equal("score 0123456789abcdefghij!", Native.Text((std.ay*)stream));
	}
}
