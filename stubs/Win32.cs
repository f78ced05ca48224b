// Stand-in for the Win32 calls the code makes. A window handle is the address of a heap block: +0 disabled flag,
// +4 parent handle, +8 the CWnd attached to it, +12 needs-paint flag. A wave-out device handle is a heap block
// whose first word is 1 while it plays.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal struct tagMSG { }
internal struct tagCREATESTRUCTA { }
internal struct tagMINMAXINFO { }
internal struct tagTOOLINFOA { }
internal struct tagRECT { }
internal struct _RTL_CRITICAL_SECTION { }

internal partial class Module1
{
	internal unsafe static int EnableWindow(int hWnd, int bEnable)
	{
		int wasDisabled = *(int*)hWnd;
		*(int*)hWnd = bEnable == 0 ? 1 : 0;
		return wasDisabled;
	}

	internal unsafe static int GetParent(int hWnd)
	{
		return *(int*)(hWnd + 4);
	}

	internal unsafe static int InvalidateRect(int hWnd, tagRECT* lpRect, int bErase)
	{
		*(int*)(hWnd + 12) = 1;
		return 1;
	}

	/// <summary>
	/// The 24-byte section keeps its recursion count at +8, the owning thread at +12 and the spin count at +20.
	/// </summary>
	internal unsafe static int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* section, uint spinCount)
	{
		byte* s = (byte*)(int)section;
		new Span<byte>(s, 24).Clear();
		*(uint*)(s + 20) = spinCount;
		return 1;
	}

	internal unsafe static void EnterCriticalSection(_RTL_CRITICAL_SECTION* section)
	{
		byte* s = (byte*)(int)section;
		int thread = Environment.CurrentManagedThreadId;
		SpinWait wait = default;
		while (*(int*)(s + 12) != thread && Interlocked.CompareExchange(ref *(int*)(s + 12), thread, 0) != 0)
		{
			wait.SpinOnce();
		}
		*(int*)(s + 8) += 1;
	}

	internal unsafe static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* section)
	{
		byte* s = (byte*)(int)section;
		*(int*)(s + 8) -= 1;
		if (*(int*)(s + 8) == 0)
		{
			Volatile.Write(ref *(int*)(s + 12), 0);
		}
	}

	internal static uint GetLastError()
	{
		return (uint)Marshal.GetLastSystemError();
	}

	internal unsafe static int waveOutReset(int hwo)
	{
		*(int*)hwo = 0;
		return 0;
	}

	internal unsafe static int waveOutClose(int hwo)
	{
		delete((void*)hwo);
		return 0;
	}
}
