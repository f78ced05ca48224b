// Stand-in for MFC: the class types, and the base-class members the code calls, doing only what those calls need.
using System;
using System.Runtime.InteropServices;

internal struct CObject { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CRuntimeClass { }
internal struct AFX_MSGMAP { }
internal struct CDC { }
internal struct CWnd { }
internal struct CDataExchange { }
internal struct CSingleLock { }
internal struct CCriticalSection { }
internal struct CSyncObject { }
internal struct CMFCToolBar { }
internal struct CMFCStatusBar { }
internal struct CFrameWndEx { }
internal struct CFrameWnd { }
internal struct CDockablePane { }
internal struct CPaneFrameWnd { }
internal struct CMFCPopupMenu { }
internal struct CPane { }
internal struct CRect { }
internal struct CMFCToolBarButton { }
internal struct CFrameImpl { }
internal struct CMFCBaseToolBar { }
internal struct CPoint { }
internal struct CBasePane { }
internal struct CMenu { }
internal struct CSize { }
internal struct CView { }

internal enum AFX_DOCK_TYPE
{
	DT_IMMEDIATE = 1
}

internal enum AFX_DOCK_METHOD
{
}

internal partial class Module1
{
	private static int frameClass;
	private static int viewClass;
	private static int frameMessageMap;
	private static int viewMessageMap;

	private unsafe static int Once(ref int block, uint size)
	{
		lock (heapLock)
		{
			if (block == 0)
			{
				block = (int)@new(size);
			}
			return block;
		}
	}

	internal unsafe static CRuntimeClass* cza()
	{
		return (CRuntimeClass*)Once(ref viewClass, 24u);
	}

	internal unsafe static CRuntimeClass* dfz()
	{
		return (CRuntimeClass*)Once(ref frameClass, 24u);
	}

	internal unsafe static AFX_MSGMAP* buv()
	{
		return (AFX_MSGMAP*)Once(ref viewMessageMap, 8u);
	}

	internal unsafe static AFX_MSGMAP* cil()
	{
		return (AFX_MSGMAP*)Once(ref frameMessageMap, 8u);
	}

	/// <summary>
	/// The frame keeps its active view at +220.
	/// </summary>
	internal unsafe static CView* dfn(CFrameWnd* p)
	{
		return (CView*)*(int*)((byte*)(int)p + 220);
	}

	internal unsafe static CWnd* dew(uint hWnd)
	{
		return hWnd == 0 ? null : (CWnd*)*(int*)(hWnd + 8);
	}

	/// <summary>
	/// Sets the default style, WS_OVERLAPPEDWINDOW.
	/// </summary>
	internal unsafe static int dfg(CFrameWndEx* p, tagCREATESTRUCTA* cs)
	{
		*(int*)((byte*)(int)cs + 32) = 0xCF0000;
		return 1;
	}

	internal unsafe static int ddx(CMFCToolBar* p, tagMSG* pMsg)
	{
		return 0;
	}

	/// <summary>
	/// The lock keeps its object at +0 and whether it holds it at +8.
	/// </summary>
	internal unsafe static int daw(CSingleLock* p)
	{
		byte* s = (byte*)(int)p;
		if (*(int*)(s + 8) != 0)
		{
			cei((CCriticalSection*)*(int*)s);
			*(int*)(s + 8) = 0;
		}
		return 1;
	}

	internal static void AfxThrowMemoryException()
	{
		// MFC throws a CMemoryException here; this stub throws OutOfMemoryException instead.
		throw new OutOfMemoryException();
	}

	internal static void AfxThrowOleException(int sc)
	{
		// MFC throws a COleException carrying sc; this stub throws a COMException whose ErrorCode
		// is sc.
		throw new COMException(null, sc);
	}

	internal unsafe static void cyh(ATL.az* str)
	{
		Console.Error.WriteLine(new string((sbyte*)*(int*)(int)str));
	}

	internal unsafe static void dfo(CFrameWndEx* p, uint nState, CWnd* pWndOther, int bMinimized)
	{
	}

	internal unsafe static void dez(CFrameWndEx* p)
	{
	}

	internal unsafe static int dev(CFrameImpl* p, CMFCPopupMenu* pMenuPane, uint uiToolbarID)
	{
		return 1;
	}

	internal unsafe static void dfr(CMFCToolBar* p)
	{
	}

	internal unsafe static void dfp(CMFCStatusBar* p)
	{
	}
}
