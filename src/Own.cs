// The program's own classes and functions that Module1.cs calls.
using System.Runtime.InteropServices;

internal struct CAudioPlayer { }
internal struct CWaveOut { }
internal struct COWaveOut { }
internal struct CToneSegmentRange { }
internal struct ETRecorder { }
internal struct GetScoreXML { }
internal struct COwvPool { }
internal struct CMainFrame { }
internal struct CMyETToolbar { }
internal struct CCustomStatusBar { }
internal struct CWebView { }
internal struct SimpleApp { }
internal struct SimpleHandler { }

internal partial class Module1
{
	internal static float aqx;

	/// <summary>
	/// The wave-out device handle sits at +4 of CWaveOut and COWaveOut alike.
	/// </summary>
	internal unsafe static void cvn(CWaveOut* p)
	{
		waveOutReset(*(int*)((byte*)(int)p + 4));
	}

	internal unsafe static void des(COWaveOut* p)
	{
		int* device = (int*)((byte*)(int)p + 4);
		if (*device != 0)
		{
			waveOutClose(*device);
			*device = 0;
		}
	}

	/// <summary>
	/// The reference count is the first word; the flag is kept at +48.
	/// </summary>
	internal unsafe static SimpleHandler* cbg(SimpleHandler* p, int flag)
	{
		NativeMemory.Clear((void*)(int)p, 52);
		*(int*)((byte*)(int)p + 48) = flag;
		return p;
	}

	internal unsafe static void bve(CWebView* p)
	{
		InvalidateRect(*(int*)((byte*)(int)p + 32), null, 1);
	}

	/// <summary>
	/// The view's CefRefPtr&lt;CefBrowser&gt; sits at +84.
	/// </summary>
	internal unsafe static void bvd(CWebView* p)
	{
		fg* browser = (fg*)((byte*)(int)p + 84);
		bvq(browser);
		*(int*)browser = 0;
	}
}
