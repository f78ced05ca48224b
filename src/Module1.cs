/*
 * Static routines that act on native objects through a raw pointer `p`, reading and writing fields
 * at fixed byte offsets rather than through members. They cover several areas: growth and
 * allocation helpers for arrays of 12-byte `CToneSegmentRange` records, and conversion of
 * short-string-optimized narrow strings into CEF UTF-16 strings. They also handle CEF reference
 * counting and handler callbacks, audio analysis (pop detection, a smoothed input level and
 * peak-based gain), and critical-section wrappers. The rest are string cleanup helpers, a
 * sorted-tree lookup, and MFC frame, toolbar and pane overrides, many of which return fixed
 * values. `cea` depends on `ceb` to pick its gain, `bsz` and `bxj` hand large requests to `btj`,
 * and `cdr` keeps its running level in the shared static `aqx`.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bss(CAudioPlayer* p)
	{
		// Treats the player as a `CWaveOut`, runs `cvn` on it, and reports success whatever `cvn`
		// did.
		cvn((CWaveOut*)p);
		return true;
	}

	/// <summary>
	/// Sets up the three pointers of a buffer (begin at 0, current at 4, end at 8) for
	/// `_Newcapacity` 12-byte records, first zeroing all three so a zero request leaves a valid
	/// empty buffer and returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bsv(std.bb* p, uint _Newcapacity)
	{
		*(int*)p = 0;
		*(int*)((byte*)(int)p + 4) = 0;
		*(int*)((byte*)(int)p + 8) = 0;
		bool result;
		if (_Newcapacity == 0)
		{
			result = false;
		}
		else
		{
			// 357913941 is the largest count whose size in 12-byte records still fits in 32 bits
			// (357913941 * 12 = 4294967292), so larger requests go to `bst` first.
			if (_Newcapacity > 357913941U)
			{
				bst();
			}
			// Begin and current both start at the new block, and end sits capacity * 12 bytes
			// later; a capacity of 3 puts end 36 bytes past begin.
			CToneSegmentRange* segments = bsz((std.be*)p, _Newcapacity);
			*(int*)p = (int)segments;
			*(int*)((byte*)(int)p + 4) = (int)segments;
			*(int*)((byte*)(int)p + 8) = (int)_Newcapacity * 12 + (int)segments;
			result = true;
		}
		return result;
	}

	internal unsafe static void bsy(std.bl* p)
	{
	}

	internal unsafe static CToneSegmentRange* bsz(std.be* p, uint _Count)
	{
		uint size = _Count * 12u;
		bool aligned;
		if (357913941U < _Count)
		{
			size = uint.MaxValue;
			aligned = true;
		}
		else
		{
			aligned = size >= 4096u;
		}
		void* memory;
		if (aligned)
		{
			memory = btj(size);
		}
		else if (size != 0)
		{
			memory = @new(size);
		}
		else
		{
			memory = null;
		}
		return (CToneSegmentRange*)memory;
	}

	internal unsafe static void bta(std.bn._Bxty* p)
	{
	}

	internal unsafe static uint btc(std.ay* p)
	{
		return 2147483647u;
	}

	internal unsafe static void* btj(uint _Bytes)
	{
		uint size = _Bytes + 35u;
		// If adding 35 wraps past `uint.MaxValue`, the request becomes `uint.MaxValue` instead of
		// a small wrapped size.
		if (size <= _Bytes)
		{
			size = uint.MaxValue;
		}
		uint block = (uint)@new(size);
		uint aligned;
		if (block != 0)
		{
			// Example: a block at 0x1000 gives (0x1023 & ~31) = 0x1020, with 0x1000 written at
			// 0x101C; the aligned address is at most block + 35, so `_Bytes` still fit inside the
			// allocation.
			aligned = (block + 35u) & ~31u;
			*(int*)((byte*)aligned - 4) = (int)block;
		}
		else
		{
			_invalid_parameter_noinfo_noreturn();
			aligned = 0u;
		}
		return (void*)aligned;
	}

	internal unsafe static void btk(std.bq* p)
	{
	}

	/// <summary>
	/// Appends one 12-byte record by copying its three ints to the current pointer at offset 4,
	/// then advancing that pointer by 12. It does not look at the end pointer at offset 8, so the
	/// caller must already have room.
	/// </summary>
	internal unsafe static void btl(std.bq* p, CToneSegmentRange* s)
	{
		CToneSegmentRange* target = (CToneSegmentRange*)(*(int*)((byte*)(int)p + 4));
		*(int*)target = *(int*)s;
		*(int*)((byte*)target + 4) = *(int*)((byte*)(int)s + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)(int)s + 8);
		*(int*)((byte*)(int)p + 4) += 12;
	}

	internal unsafe static void btm(CObject* p, CArchive* ar)
	{
	}

	internal unsafe static void btn(CObject* p)
	{
	}

	internal unsafe static void bto(CObject* p, CDumpContext* dc)
	{
	}

	internal unsafe static void btp(void* p)
	{
		delete(p);
	}

	internal unsafe static void btq(CObject* p)
	{
	}

	/// <summary>
	/// Converts a narrow string to UTF-16 with CEF, passing the length held at offset 16; the
	/// result is true when the CEF call returns nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool btt(std.ay* str, _cef_string_utf16_t* s)
	{
		uint length = (uint)(*(int*)((byte*)(int)str + 16));
		sbyte* text = (sbyte*)str;
		// Strings with a capacity (offset 20) of 16 or more keep their text in a separate buffer
		// pointed to by the first field; below that, the text is stored inline in the object
		// itself.
		if (16u <= (uint)(*(int*)((byte*)(int)str + 20)))
		{
			text = *(sbyte**)str;
		}
		return cef_string_utf8_to_utf16(text, length, s) != 0;
	}

	internal unsafe static CRuntimeClass* bur()
	{
		return cza();
	}

	internal unsafe static AFX_MSGMAP* buu(CWebView* p)
	{
		return buv();
	}

	internal unsafe static void buz(CWebView* p, CDC* pDC)
	{
	}

	internal unsafe static CefBrowserHost* bvm(fe* p)
	{
		return (CefBrowserHost*)(*(int*)p);
	}

	internal unsafe static CefBrowser* bvp(fg* p)
	{
		return (CefBrowser*)(*(int*)p);
	}

	internal unsafe static CefFrame* bvr(fh* p)
	{
		return (CefFrame*)(*(int*)p);
	}

	/// <summary>
	/// Returns the string's text pointer, using the same rule as `btt`: an inline buffer for
	/// capacities under 16, otherwise the stored pointer.
	/// </summary>
	internal unsafe static sbyte* bwf(std.ay* p)
	{
		sbyte* result = (sbyte*)p;
		if (16u <= (uint)(*(int*)((byte*)(int)p + 20)))
		{
			result = *(sbyte**)p;
		}
		return result;
	}

	internal unsafe static void bws(std.bk* p)
	{
	}

	internal unsafe static void bwu(std.gb* p)
	{
		bxp((std.ga*)p, *(std.fy**)p);
	}

	/// <summary>
	/// Assigns a narrow string to the UTF-16 target held at offset 4 of `p`. An empty source clears
	/// any existing target and succeeds; otherwise `bxh` runs first, and then the converted text is
	/// written into the target.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bwz(fv* p, std.ay* str)
	{
		bool result;
		if (*(int*)((byte*)(int)str + 16) == 0)
		{
			uint target = (uint)(*(int*)((byte*)(int)p + 4));
			if (target != 0)
			{
				cef_string_utf16_clear((_cef_string_utf16_t*)target);
			}
			result = true;
		}
		else
		{
			bxh(p);
			result = btt(str, (_cef_string_utf16_t*)(*(int*)((byte*)(int)p + 4)));
		}
		return result;
	}

	/// <summary>
	/// Offset 4 holds the UTF-16 string pointer and offset 8 a flag; only when the flag is set is
	/// the string cleared and its 12 bytes freed, but the pointer and flag are reset whenever the
	/// pointer was nonzero.
	/// </summary>
	internal unsafe static void bxa(fv* p)
	{
		uint target = (uint)(*(int*)((byte*)(int)p + 4));
		if (target != 0)
		{
			if (*(sbyte*)((byte*)(int)p + 8) != 0)
			{
				cef_string_utf16_clear((_cef_string_utf16_t*)target);
				delete((void*)target, 12u);
			}
			*(int*)((byte*)(int)p + 4) = 0;
			*(sbyte*)((byte*)(int)p + 8) = 0;
		}
	}

	internal unsafe static void bxb(std.bm._Bxty* p)
	{
	}

	/// <summary>
	/// Resets a string to empty inline form: length 0, capacity 15 (below the 16 threshold, so the
	/// text is read inline) and a terminating zero in the first byte.
	/// </summary>
	internal unsafe static void bxe(std.ay* p)
	{
		*(int*)((byte*)(int)p + 16) = 0;
		*(int*)((byte*)(int)p + 20) = 15;
		*(sbyte*)p = 0;
	}

	internal unsafe static uint bxi(std.bf* p)
	{
		return 2147483646u;
	}

	/// <summary>
	/// Allocates `_Count` 2-byte chars using the same rules as `bsz`; the limit 2147483647 keeps
	/// `_Count &lt;&lt; 1` within 32 bits. For example, 2048 chars (4096 bytes) take the aligned
	/// path.
	/// </summary>
	internal unsafe static char* bxj(std.bp* p, uint _Count)
	{
		uint size = _Count << 1;
		bool aligned;
		if (2147483647u < _Count)
		{
			size = uint.MaxValue;
			aligned = true;
		}
		else
		{
			aligned = size >= 4096u;
		}
		void* memory;
		if (aligned)
		{
			memory = btj(size);
		}
		else if (size != 0)
		{
			memory = @new(size);
		}
		else
		{
			memory = null;
		}
		return (char*)memory;
	}

	internal unsafe static void bxp(std.ga* _Al, std.fy* _Ptr)
	{
		delete(_Ptr, 44u);
	}

	internal unsafe static void bxs(CWnd* p, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// The window handle lives at offset 32; `bxt` passes 0 to `EnableWindow` to disable the
	/// window, and `bxu` passes 1 to enable it.
	/// </summary>
	internal unsafe static void bxt(CWnd* p)
	{
		EnableWindow(*(int*)((byte*)(int)p + 32), 0);
	}

	internal unsafe static void bxu(CWnd* p)
	{
		EnableWindow(*(int*)((byte*)(int)p + 32), 1);
	}

	/// <summary>
	/// Releases the eight UTF-16 strings embedded in the browser settings at these offsets; the
	/// first six are spaced 12 bytes apart.
	/// </summary>
	internal unsafe static void bxv(_cef_browser_settings_t* s)
	{
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 8));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 20));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 32));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 44));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 56));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 68));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 96));
		cef_string_utf16_clear((_cef_string_utf16_t*)((byte*)(int)s + 180));
	}

	/// <summary>
	/// Adds -1 to the count through `czk` and returns true only when `czk` returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bxy(CefRefCount* p)
	{
		return czk((int*)p, -1) == 0;
	}

	internal unsafe static void bya(CefBrowserProcessHandler* p)
	{
	}

	internal unsafe static void byb(CefBrowserProcessHandler* p, fl* command_line)
	{
		bzi(command_line);
	}

	internal unsafe static void byc(CefBrowserProcessHandler* p, fj* extra_info)
	{
		bzg(extra_info);
	}

	internal unsafe static void bye(CefBrowserProcessHandler* p, long delay_ms)
	{
	}

	internal unsafe static void byf(CefApp* p, fv* process_type, fl* command_line)
	{
		bzi(command_line);
	}

	internal unsafe static void byg(CefApp* p, CefSchemeRegistrar* registrar)
	{
	}

	/// <summary>
	/// The reference count sits 8 bytes before the `SimpleApp` pointer it is called with, so `byl`
	/// and `byo` step back by 8 before touching it.
	/// </summary>
	internal unsafe static void byl(SimpleApp* p)
	{
		czk((int*)((byte*)(int)p - 8), 1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool byo(SimpleApp* p)
	{
		return bxz((CefRefCount*)((byte*)(int)p - 8));
	}

	internal unsafe static void byr(CefApp* p)
	{
	}

	internal unsafe static void bys(CefBrowserProcessHandler* p)
	{
	}

	internal unsafe static void byx(SimpleApp* p)
	{
		SimpleHandler* memory = (SimpleHandler*)@new(52u);
		bool constructed = false;
		SimpleHandler* handler;
		try
		{
			if (memory != null)
			{
				handler = cbg(memory, 1);
			}
			else
			{
				handler = null;
			}
			constructed = true;
		}
		finally
		{
			// Reached with `constructed` still false only when `cbg` threw, so the raw 52-byte
			// block is freed before the exception continues.
			if (!constructed)
			{
				delete(memory, 52u);
			}
		}
		bzd((ff*)((byte*)(int)p + 8), (CefClient*)handler);
	}

	internal unsafe static void cad(CefLifeSpanHandler* p, fg* browser)
	{
		bvq(browser);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cae(CefLifeSpanHandler* p, fg* browser)
	{
		bvq(browser);
		return false;
	}

	internal unsafe static void caf(CefLifeSpanHandler* p, fg* browser)
	{
		bvq(browser);
	}

	internal unsafe static void cag(CefLoadHandler* p, fg* browser, [MarshalAs(UnmanagedType.U1)] bool isLoading, [MarshalAs(UnmanagedType.U1)] bool canGoBack, [MarshalAs(UnmanagedType.U1)] bool canGoForward)
	{
		bvq(browser);
	}

	internal unsafe static void cbc(SimpleHandler* p)
	{
		czk((int*)((byte*)(int)p - 8), 1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cbf(SimpleHandler* p)
	{
		return bxz((CefRefCount*)((byte*)(int)p - 8));
	}

	internal unsafe static void cbi(CefClient* p)
	{
	}

	internal unsafe static void cbj(CefLifeSpanHandler* p)
	{
	}

	internal unsafe static void cbk(CefLoadHandler* p)
	{
	}

	internal unsafe static void cbl(CefContextMenuHandler* p)
	{
	}

	internal unsafe static void cbm(CefDownloadHandler* p)
	{
	}

	internal unsafe static CefBeforeDownloadCallback* cco(hc* p)
	{
		return (CefBeforeDownloadCallback*)(*(int*)p);
	}

	internal unsafe static CefDownloadItem* ccq(ev* p)
	{
		return (CefDownloadItem*)(*(int*)p);
	}

	internal unsafe static CefMenuModel* ccu(ey* p)
	{
		return (CefMenuModel*)(*(int*)p);
	}

	/// <summary>
	/// Appends `_Right` by resolving its text pointer with the inline-or-heap rule and passing that
	/// pointer and its length to the other `ccz` overload.
	/// </summary>
	internal unsafe static std.ay* ccz(std.ay* p, std.ay* _Right)
	{
		sbyte* text = (sbyte*)_Right;
		if (16u <= (uint)(*(int*)((byte*)(int)_Right + 20)))
		{
			text = *(sbyte**)_Right;
		}
		return ccz(p, text, (uint)(*(int*)((byte*)(int)_Right + 16)));
	}

	/// <summary>
	/// Scores clipping and sustained loud stretches in a 16-bit buffer; a count of zero or less
	/// skips the loop and returns 0.
	/// </summary>
	internal unsafe static int _CheckPopSound(short* buffer, int num_sample)
	{
		int lastClipIndex = 0;
		int clipPops = 0;
		int clipRun = 0;
		int lastLoudIndex = 0;
		int lastLoudValue = 0;
		int loudPops = 0;
		int loudRun = 0;
		int index = 0;
		int popLevel;
		if (0 < num_sample)
		{
			do
			{
				short sample = buffer[index];
				// Samples at or beyond ±30000 count as clipped. Each clipped sample directly after
				// the previous one adds to the run, and a gap resets it. A run reaching 7 is one
				// pop, so eight clipped samples in a row give the first pop.
				if (sample >= 30000 || sample <= -30000)
				{
					if (index == lastClipIndex + 1)
					{
						clipRun++;
						if (clipRun >= 7)
						{
							clipPops++;
							clipRun = 0;
						}
					}
					else
					{
						clipRun = 0;
					}
					lastClipIndex = index;
				}
				if (sample >= 800 || sample <= -800)
				{
					// Samples at or beyond ±800 are compared with an anchor sample. If a sample is
					// within 100 samples and 200 levels of the anchor, the run grows; 90 such
					// matches make a pop and re-anchor there. Any other loud sample resets the run
					// and becomes the new anchor.
					if (index != lastLoudIndex && index - lastLoudIndex <= 100 && Math.Abs(sample - lastLoudValue) <= 200)
					{
						loudRun++;
						if (loudRun >= 90)
						{
							loudPops++;
							loudRun = 0;
							lastLoudValue = sample;
							lastLoudIndex = index;
						}
					}
					else
					{
						loudRun = 0;
						lastLoudValue = sample;
						lastLoudIndex = index;
					}
				}
				index++;
			}
			while (index < num_sample);
		}
		// Loud pops set a floor of 410 (more than 10) or 310 (1 to 10), and the result is the
		// larger of that floor and the clip pop count. For example, 3 loud pops and 5 clip pops
		// give 310.
		if (loudPops > 10)
		{
			popLevel = 410;
		}
		else if (loudPops > 0)
		{
			popLevel = 310;
		}
		else
		{
			popLevel = 0;
		}
		int result;
		if (clipPops < popLevel)
		{
			result = popLevel;
		}
		else
		{
			result = clipPops;
		}
		return result;
	}

	/// <summary>
	/// Turns the 16-bit level at offset 312 into log10(level / 32767 * 10): full scale 32767 gives
	/// 1.0, and results below zero are clamped to 0.
	/// </summary>
	internal unsafe static float cdr(ETRecorder* p, bool* too_noisy)
	{
		float level = (float)Math.Log10((double)(float)(*(short*)((byte*)(int)p + 312) / 32767.0 * 10.0));
		if (level < 0f)
		{
			level = 0f;
		}
		// The noise flag uses this unsmoothed value; it is set when the level is above 0.9, which
		// means a raw level above roughly 26027.
		if (level > 0.9)
		{
			*(sbyte*)too_noisy = 1;
		}
		else
		{
			*(sbyte*)too_noisy = 0;
		}
		// Averages with the previous result held in `aqx` and stores the average back, so each
		// call moves halfway; a previous 0.4 and a new 1.0 give 0.7.
		level = (float)(((double)aqx + (double)level) * 0.5);
		aqx = level;
		return level;
	}

	/// <summary>
	/// Normalizes the samples in place. It first records the absolute peak of each full 1000-sample
	/// block in a buffer from `cvt`, then scales every sample by the gain chosen below. Samples
	/// after the last full block are scaled but do not affect the peaks, and the buffer is released
	/// through `cyd`.
	/// </summary>
	internal unsafe static void cea(ETRecorder* p, short* pSamples, int nNumOfSamples)
	{
		int blockCount = nNumOfSamples / 1000;
		int byteCount;
		// The byte size is the block count times 4 only when that product fits; otherwise -1 is
		// passed to `cvt`.
		if ((uint)blockCount <= 1073741823u)
		{
			byteCount = blockCount << 2;
		}
		else
		{
			byteCount = -1;
		}
		int* peaks = (int*)cvt((uint)byteCount);
		int block = 0;
		if (0 < blockCount)
		{
			short* blockStart = pSamples;
			do
			{
				int peak = -32768;
				short* sample = blockStart;
				uint remaining = 1000u;
				do
				{
					int level = Math.Abs((int)(*sample));
					if (peak <= level)
					{
						peak = level;
					}
					sample++;
					remaining--;
				}
				while (remaining > 0u);
				peaks[block] = peak;
				block++;
				blockStart = sample;
			}
			while (block < blockCount);
		}
		// The gain brings the third-largest block peak to 26213.6, which is 80% of 32767, so one
		// or two stray spikes don't set the level. Example: a third peak of 13107 gives a gain of
		// about 2. With fewer than three blocks that have sound there is no third peak, and the
		// samples keep their level.
		int thirdPeak = ceb(p, peaks, blockCount);
		float gain = (thirdPeak > 0) ? ((float)(26213.6f / (double)thirdPeak)) : 1f;
		int index = 0;
		if (0 < nNumOfSamples)
		{
			do
			{
				// Scaled values are clamped to the 16-bit range; a sample of 20000 with a gain of
				// 2 gives 40000 and is stored as 32767.
				int scaled = (int)((double)pSamples[index] * (double)gain);
				int clamped;
				if (scaled >= short.MaxValue)
				{
					clamped = short.MaxValue;
				}
				else if (scaled <= short.MinValue)
				{
					clamped = short.MinValue;
				}
				else
				{
					clamped = scaled;
				}
				pSamples[index] = (short)clamped;
				index++;
			}
			while (index < nNumOfSamples);
		}
		cyd(peaks);
	}

	/// <summary>
	/// Tracks the three largest absolute values in one pass. Equal values fall through to the lower
	/// slots, so {5, 5, 5} returns 5. Fewer than three entries leave -32768, which makes `cea` keep
	/// a gain of 1.
	/// </summary>
	internal unsafe static int ceb(ETRecorder* p, int* arr, int nSize)
	{
		int first = -32768;
		int second = -32768;
		int third = -32768;
		int index = 0;
		if (0 < nSize)
		{
			do
			{
				int level = Math.Abs(arr[index]);
				if (level > first)
				{
					third = second;
					second = first;
					first = level;
				}
				else if (level > second)
				{
					third = second;
					second = level;
				}
				else if (level > third)
				{
					third = level;
				}
				index++;
			}
			while (index < nSize);
		}
		return third;
	}

	internal unsafe static void cec(CSingleLock* p)
	{
		daw(p);
	}

	/// <summary>
	/// Ignores `dwTimeout`, waits on the critical section at offset 8, and always returns 1; `cei`
	/// releases the same section.
	/// </summary>
	internal unsafe static int ceg(CCriticalSection* p, uint dwTimeout)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)(int)p + 8));
		return 1;
	}

	internal unsafe static int ceh(CSyncObject* p, int lCount, int* lpPrevCount)
	{
		return 1;
	}

	internal unsafe static int cei(CCriticalSection* p)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)(int)p + 8));
		return 1;
	}

	/// <summary>
	/// Returns 0 on success; on failure it turns `GetLastError` into an HRESULT. Values of zero or
	/// less pass through unchanged, and positive codes map to 0x8007 plus the low 16 bits, so error
	/// 8 becomes 0x80070008.
	/// </summary>
	internal unsafe static int cej(CCriticalSection* p)
	{
		int result;
		if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)((byte*)(int)p + 8), 0u) == 0)
		{
			uint error = GetLastError();
			uint hr;
			if ((int)error <= 0)
			{
				hr = error;
			}
			else
			{
				hr = (error & 0xFFFFu) | 0x80070000u;
			}
			result = (int)hr;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Raises an MFC memory exception for 0x8007000E and an OLE exception carrying `hr` for any
	/// other value.
	/// </summary>
	internal static void cel(int hr)
	{
		if (unchecked((int)0x8007000E) == hr)
		{
			AfxThrowMemoryException();
		}
		else
		{
			AfxThrowOleException(hr);
		}
	}

	/// <summary>
	/// Removes a single trailing space (char 32) if there is one, so "ab  " becomes "ab "; empty
	/// strings are left alone.
	/// </summary>
	internal unsafe static void cfa(GetScoreXML* p, ATL.az* str)
	{
		int length = cyf((ATL.bj*)str);
		if (length > 0)
		{
			int lastIndex = length - 1;
			if (cvl((ATL.bj*)str, lastIndex) == 32)
			{
				dbu(str, lastIndex, 1);
			}
		}
	}

	/// <summary>
	/// Deletes each span between a pair of '|' (char 124) marks, the marks included, rescanning
	/// from the start after each cut. "a|x|b|y|c" becomes "ab|y|c" and then "abc"; a lone '|' with
	/// no partner stays.
	/// </summary>
	internal unsafe static void cfb(GetScoreXML* p, ATL.az* str)
	{
		int start = dbr(str, 124, 0);
		int end = dbr(str, 124, start + 1);
		if (start >= 0)
		{
			while (end >= 0)
			{
				dbu(str, start, end - start + 1);
				start = dbr(str, 124, 0);
				end = dbr(str, 124, start + 1);
				if (start < 0)
				{
					break;
				}
			}
		}
	}

	internal unsafe static void cfu(std.ee* p)
	{
		std.ee* stream = (std.ee*)((byte*)(int)p + 80);
		cgl(stream);
		dcn((std.bi*)stream);
	}

	internal unsafe static void cfw(BranchIO.JSONObject* p)
	{
		ddr((Poco.JSON.Object*)p);
	}

	/// <summary>
	/// Resolves both text pointers with the inline-or-heap rule and compares them with `cgy`,
	/// passing each text with its own length.
	/// </summary>
	internal unsafe static int cgk(std.ay* p, std.ay* _Right)
	{
		sbyte* right = (sbyte*)_Right;
		if (16u <= (uint)(*(int*)((byte*)(int)_Right + 20)))
		{
			right = *(sbyte**)_Right;
		}
		sbyte* left = (sbyte*)p;
		if (16u <= (uint)(*(int*)((byte*)(int)p + 20)))
		{
			left = *(sbyte**)p;
		}
		return cgy(left, (uint)(*(int*)((byte*)(int)p + 16)), right, (uint)(*(int*)((byte*)(int)_Right + 16)));
	}

	/// <summary>
	/// Builds a flag set from `_Mode` bit by bit: bit 1 clear adds 4, bit 2 clear adds 2, bit 8
	/// adds 8 and bit 4 adds 0x10. Mode 0 gives 6, mode 3 gives 0, and mode 8 gives 14.
	/// </summary>
	internal static int cgr(int _Mode)
	{
		int flags = ((_Mode & 1) != 0) ? 0 : 4;
		if ((_Mode & 2) == 0)
		{
			flags |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			flags |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			flags |= 0x10;
		}
		return flags;
	}

	internal unsafe static std.bg* cgv(std.bg* _Ostr, std.ay* _Str)
	{
		uint length = (uint)(*(int*)((byte*)(int)_Str + 16));
		sbyte* text = (sbyte*)_Str;
		if (16u <= (uint)(*(int*)((byte*)(int)_Str + 20)))
		{
			text = *(sbyte**)_Str;
		}
		return chd(_Ostr, text, length);
	}

	/// <summary>
	/// Lower-bound search in a tree whose head is the first field of `p`; the root is at head + 4.
	/// Nodes with a nonzero byte at offset 13 end the walk. Left children are at offset 0, right
	/// children at offset 8 and keys at offset 16. It returns the first node whose key is not less
	/// than `_Keyval`, or the head if none is; with keys {b, d, f}, "c" finds d and "g" finds the
	/// head.
	/// </summary>
	internal unsafe static std.fy* cgz(std.ec* p, std.ay* _Keyval)
	{
		std.fy* bound = *(std.fy**)p;
		std.fy* node = *(std.fy**)((byte*)(int)bound + 4);
		if (*(sbyte*)((byte*)(int)node + 13) == 0)
		{
			do
			{
				if (cgk((std.ay*)((byte*)(int)node + 16), _Keyval) < 0)
				{
					node = *(std.fy**)((byte*)(int)node + 8);
				}
				else
				{
					bound = node;
					node = *(std.fy**)((byte*)(int)node);
				}
			}
			while (*(sbyte*)((byte*)(int)node + 13) == 0);
		}
		return bound;
	}

	internal unsafe static void chk(ATL.az* strMessage)
	{
		cyh(strMessage);
	}

	/// <summary>
	/// Message filter for the toolbar. Message 513 sets the flag at offset 3392 and 514 clears it.
	/// While the flag is set, message 512 is consumed and returns 1, and 515 is always consumed.
	/// Everything else goes to `ddx`.
	/// </summary>
	internal unsafe static int chl(CMyETToolbar* p, tagMSG* pMsg)
	{
		int message = *(int*)((byte*)(int)pMsg + 4);
		if (message == 512 && *(sbyte*)((byte*)(int)p + 3392) != 0)
		{
			return 1;
		}
		if (message == 513)
		{
			*(sbyte*)((byte*)(int)p + 3392) = 1;
		}
		if (message == 514)
		{
			*(sbyte*)((byte*)(int)p + 3392) = 0;
		}
		if (message == 515)
		{
			return 1;
		}
		return ddx((CMFCToolBar*)p, pMsg);
	}

	internal unsafe static void cho(CAudioPlayer* p)
	{
		des((COWaveOut*)p);
	}

	/// <summary>
	/// Rewrites a string in place: the single-byte characters " # % * / : &lt; &gt; ? \ | become
	/// '-' and '.' becomes '_'. Null or empty input is left unchanged.
	/// </summary>
	internal unsafe static void cht(COwvPool* p, sbyte* szString)
	{
		if (szString != null && *szString != 0)
		{
			sbyte* current = szString;
			sbyte* next;
			do
			{
				next = (sbyte*)_mbsinc((byte*)current);
				// `_mbsinc` steps over whole multibyte characters, so only one-byte characters are
				// replaced and a trail byte that matches one of these codes is kept.
				if (next - current == 1)
				{
					switch (*current)
					{
					case 34:
					case 35:
					case 37:
					case 42:
					case 47:
					case 58:
					case 60:
					case 62:
					case 63:
					case 92:
					case 124:
						*current = 45;
						break;
					case 46:
						*current = 95;
						break;
					}
				}
				current = next;
			}
			while (*next != 0);
		}
	}

	/// <summary>
	/// Example with x = 100: small = 49 and large = 100, giving 20000 + 823543 + 886 + 9 = 844438.
	/// Because C# `%` keeps the sign of x, a negative x gives different remainders.
	/// </summary>
	internal unsafe static int chw(COwvPool* p, int x)
	{
		int small = x % 51;
		int large = x % 325;
		return large * large * 2 + small * small * small * 7 + 886 + x * 9 / 91;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cia(COwvPool* p)
	{
		return bss((CAudioPlayer*)((byte*)(int)p + 48));
	}

	internal unsafe static CRuntimeClass* cih()
	{
		return dfz();
	}

	internal unsafe static AFX_MSGMAP* cik(CMainFrame* p)
	{
		return cil();
	}

	internal unsafe static void cio(CMyETToolbar* p)
	{
		dfr((CMFCToolBar*)p);
	}

	internal unsafe static void cip(CCustomStatusBar* p)
	{
		dfp((CMFCStatusBar*)p);
	}

	/// <summary>
	/// Forwards to the base handler first, then calls `bve` on the active view when `nState` is 1
	/// or 2 and a view exists.
	/// </summary>
	internal unsafe static void cit(CMainFrame* p, uint nState, CWnd* pWndOther, int bMinimized)
	{
		dfo((CFrameWndEx*)p, nState, pWndOther, bMinimized);
		CWebView* view = (CWebView*)dfn((CFrameWnd*)p);
		if (nState == 1 || nState == 2)
		{
			if (view != null)
			{
				bve(view);
			}
		}
	}

	/// <summary>
	/// If the base pre-create step fails, it returns 0 and leaves the structure unchanged;
	/// otherwise it overwrites the style field at offset 32 with a fixed value.
	/// </summary>
	internal unsafe static int civ(CMainFrame* p, tagCREATESTRUCTA* cs)
	{
		if (dfg((CFrameWndEx*)p, cs) == 0)
		{
			return 0;
		}
		*(int*)((byte*)(int)cs + 32) = 30375936;
		return 1;
	}

	/// <summary>
	/// Offsets 24 and 28 of `MINMAXINFO` are the minimum tracking size, so the frame cannot be
	/// dragged smaller than 1024 by 768.
	/// </summary>
	internal unsafe static void ciy(CMainFrame* p, tagMINMAXINFO* lpMMI)
	{
		*(int*)((byte*)(int)lpMMI + 24) = 1024;
		*(int*)((byte*)(int)lpMMI + 28) = 768;
	}

	/// <summary>
	/// Lets the active view run `bvd` before the base frame handler `dez` runs.
	/// </summary>
	internal unsafe static void cja(CMainFrame* p)
	{
		CWebView* view = (CWebView*)dfn((CFrameWnd*)p);
		if (view != null)
		{
			bvd(view);
		}
		dez((CFrameWndEx*)p);
	}

	internal unsafe static int cjb(CFrameWndEx* p, CDockablePane* pBar)
	{
		return 1;
	}

	internal unsafe static int cjc(CFrameWndEx* p, CPaneFrameWnd* pWnd)
	{
		return 1;
	}

	internal unsafe static int cjd(CFrameWndEx* p, CMFCPopupMenu* pMenuPopup, CPane* pBar)
	{
		return 1;
	}

	internal unsafe static void cje(CFrameWndEx* p, CDC* pDC, CMFCPopupMenu* pMenu, CRect* rectImage)
	{
	}

	internal unsafe static int cjf(CFrameWndEx* p, CMFCToolBarButton* pButton, ATL.az* strTipText)
	{
		return 0;
	}

	internal unsafe static int cjg(CFrameWndEx* p, CMFCToolBarButton* pButton, tagTOOLINFOA* pToolInfo)
	{
		return 0;
	}

	internal unsafe static int cjh(CFrameWndEx* p, CMFCPopupMenu* pMenuPane, uint uiToolbarID)
	{
		dev((CFrameImpl*)((byte*)(int)p + 308), pMenuPane, uiToolbarID);
		return 1;
	}

	internal unsafe static uint cji(CFrameWnd* p)
	{
		return (uint)(*(int*)((byte*)(int)p + 212));
	}

	internal unsafe static int cjj(CMFCToolBar* p)
	{
		return 1;
	}

	internal unsafe static int cjk(CMFCToolBar* p, CMFCToolBarButton* pButton)
	{
		return *(int*)((byte*)(int)p + 2988);
	}

	internal unsafe static int cjl(CMFCToolBar* p, uint nID)
	{
		return 0;
	}

	internal unsafe static int cjm(CMFCToolBar* p)
	{
		return 0;
	}

	internal unsafe static int cjn(CMFCToolBar* p)
	{
		return 1;
	}

	internal unsafe static int cjo(CMFCToolBar* p)
	{
		return 0;
	}

	internal unsafe static int cjp(CMFCToolBar* p, CMFCToolBarButton* pButton)
	{
		return 0;
	}

	/// <summary>
	/// Uses the owner handle at offset 92 when it is set; otherwise it asks Windows for the parent
	/// of the window handle at offset 32, and maps either handle through `dew`.
	/// </summary>
	internal unsafe static CWnd* cjq(CWnd* p)
	{
		uint owner = (uint)(*(int*)((byte*)(int)p + 92));
		CWnd* result;
		if (owner != 0)
		{
			result = dew(owner);
		}
		else
		{
			uint parent = (uint)GetParent(*(int*)((byte*)(int)p + 32));
			result = dew(parent);
		}
		return result;
	}

	internal unsafe static void cjs(CMFCToolBar* p, CDC* pDC)
	{
	}

	internal unsafe static void cjt(CMFCToolBar* p)
	{
	}

	internal unsafe static int cju(CMFCToolBar* p, CMFCToolBarButton* pButton, uint nID)
	{
		return 1;
	}

	internal unsafe static int cjv(CMFCToolBar* p)
	{
		return 1;
	}

	internal unsafe static int cjw(CMFCToolBar* p)
	{
		return *(int*)((byte*)(int)p + 2960);
	}

	internal unsafe static int cjx(CMFCToolBar* p)
	{
		return 1;
	}

	internal unsafe static int ckb(CMFCBaseToolBar* p, CPoint point)
	{
		return 0;
	}

	internal unsafe static int ckc(CPane* p)
	{
		return 1;
	}

	internal unsafe static int cke(CBasePane* p)
	{
		return 1;
	}

	internal unsafe static int ckf(CMFCToolBar* p)
	{
		return 0;
	}

	/// <summary>
	/// Returns 1 when the field at offset 2948 is zero, and 0 otherwise.
	/// </summary>
	internal unsafe static int ckg(CMFCToolBar* p)
	{
		return (*(int*)((byte*)(int)p + 2948) == 0) ? 1 : 0;
	}

	internal unsafe static AFX_DOCK_TYPE ckh(CMFCBaseToolBar* p)
	{
		return AFX_DOCK_TYPE.DT_IMMEDIATE;
	}

	internal unsafe static int ckj(CMFCToolBar* p)
	{
		return *(int*)((byte*)(int)p + 2968);
	}

	internal unsafe static void ckk(CPane* p, int value)
	{
	}

	internal unsafe static void ckl(CPane* p, int* value)
	{
	}

	internal unsafe static void ckm(CPane* p, CBasePane* pTarget, tagRECT* rect, AFX_DOCK_METHOD dockMethod)
	{
	}

	internal unsafe static void ckn(CPane* p, tagRECT* rect, tagRECT* rectOriginal)
	{
	}

	internal unsafe static int cko(CPane* p, int nMenuResult)
	{
		return 1;
	}

	internal unsafe static int ckp(CPane* p, CMenu* pMenu)
	{
		return 1;
	}

	internal unsafe static void ckq(CPane* p)
	{
	}

	/// <summary>
	/// Reports the pane as not previously docked and returns the same pane.
	/// </summary>
	internal unsafe static CPane* ckr(CPane* p, int* bWasDocked)
	{
		*bWasDocked = 0;
		return p;
	}

	internal unsafe static CSize* cks(CPane* p, CSize* s, int bVertDock)
	{
		*(int*)s = 0;
		*(int*)((byte*)(int)s + 4) = 0;
		return s;
	}

	internal unsafe static int ckt(CPane* p)
	{
		return *(int*)((byte*)(int)p + 376);
	}

	/// <summary>
	/// Offset 376 holds the exclusive flag: `ckt` reads it, `cku` writes it, and `ckw` returns its
	/// inverse.
	/// </summary>
	internal unsafe static void cku(CPane* p, int bExclusive)
	{
		*(int*)((byte*)(int)p + 376) = bExclusive;
	}

	internal unsafe static int ckv(CMFCStatusBar* p)
	{
		return 0;
	}

	internal unsafe static int ckw(CPane* p)
	{
		return (*(int*)((byte*)(int)p + 376) == 0) ? 1 : 0;
	}
}
