// Stand-in for CEF: its strings, and reference counting with no vtables. An object keeps its count in its first
// word and is freed with the last reference; a CefRefPtr is one word, the object's pointer.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal struct _cef_string_utf16_t { }
internal struct _cef_browser_settings_t { }
internal struct fv { }
internal struct CefBrowserHost { }
internal struct CefBrowser { }
internal struct CefFrame { }
internal struct CefRefCount { }
internal struct CefBrowserProcessHandler { }
internal struct CefApp { }
internal struct CefSchemeRegistrar { }
internal struct CefClient { }
internal struct CefLifeSpanHandler { }
internal struct CefLoadHandler { }
internal struct CefContextMenuHandler { }
internal struct CefDownloadHandler { }
internal struct CefBeforeDownloadCallback { }
internal struct CefDownloadItem { }
internal struct CefMenuModel { }
internal struct fe { }
internal struct fg { }
internal struct fh { }
internal struct fl { }
internal struct fj { }
internal struct ff { }
internal struct hc { }
internal struct ev { }
internal struct ey { }

internal partial class Module1
{
	/// <summary>
	/// A string is +0 its UTF-16 text, +4 its length, +8 the mark that it owns the text.
	/// </summary>
	internal unsafe static int cef_string_utf8_to_utf16(sbyte* src, uint src_len, _cef_string_utf16_t* output)
	{
		string text = Encoding.UTF8.GetString((byte*)(int)src, (int)src_len);
		byte* s = (byte*)(int)output;
		cef_string_utf16_clear(output);
		char* buffer = (char*)@new((uint)(text.Length + 1) * 2u);
		text.CopyTo(new Span<char>(buffer, text.Length));
		*(int*)s = (int)buffer;
		*(int*)(s + 4) = text.Length;
		*(int*)(s + 8) = 1;
		return 1;
	}

	internal unsafe static void cef_string_utf16_clear(_cef_string_utf16_t* str)
	{
		byte* s = (byte*)(int)str;
		if (*(int*)(s + 8) != 0)
		{
			delete((void*)*(int*)s);
		}
		new Span<byte>(s, 12).Clear();
	}

	internal unsafe static void bxh(fv* p)
	{
		byte* s = (byte*)(int)p;
		if (*(int*)(s + 4) == 0)
		{
			*(int*)(s + 4) = (int)@new(12u);
			*(s + 8) = 1;
		}
	}

	internal unsafe static int czk(int* count, int value)
	{
		return Interlocked.Add(ref *(int*)(int)count, value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bxz(CefRefCount* p)
	{
		return Volatile.Read(ref *(int*)(int)p) > 0;
	}

	internal unsafe static void bzd(ff* p, CefClient* value)
	{
		if ((int)value != 0)
		{
			czk((int*)value, 1);
		}
		bvq((fg*)p);
		*(int*)(int)p = (int)value;
	}

	/// <summary>
	/// Drops the reference the slot holds, through the code's own bxy; the last one frees the object.
	/// </summary>
	internal unsafe static void bvq(fg* p)
	{
		int value = *(int*)(int)p;
		if (value != 0 && bxy((CefRefCount*)value))
		{
			delete((void*)value);
		}
	}

	internal unsafe static void bzi(fl* p)
	{
		bvq((fg*)p);
	}

	internal unsafe static void bzg(fj* p)
	{
		bvq((fg*)p);
	}
}
