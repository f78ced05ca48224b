/*
 * Checks the tone-segment vector, the critical-section calls and the HRESULT mapping against the
 * heap and Win32 calls. Objects are laid out by hand in heap blocks, so the word offsets the tests
 * use are the native layouts the code reads.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

public unsafe class MemoryTests
{
	[Fact]
	public void ToneSegmentsReserveAppendAndAlign()
	{
		int* vector = (int*)Module1.@new(12u);
		Assert.True(Module1.bsv((std.bb*)vector, 4u));
		int* segment = (int*)Module1.@new(12u);
		segment[1] = 7;
		Module1.btl((std.bq*)vector, (CToneSegmentRange*)segment);
		segment[1] = 8;
		Module1.btl((std.bq*)vector, (CToneSegmentRange*)segment);
		// The vector's words are first, last and end. Two 12-byte segments and a reserve of 4 give
		// first + 24 and first + 48, and the second segment's word lands at first + 16.
		Assert.Equal(vector[0] + 24, vector[1]);
		Assert.Equal(vector[0] + 48, vector[2]);
		Assert.Equal(8, *(int*)(vector[0] + 16));
		Assert.True(Module1.bsv((std.bb*)vector, 400u));
		Assert.Equal(0, vector[0] % 32);
		int raw = *(int*)(vector[0] - 4);
		// 400 segments make 4800 bytes, which are placed 32-aligned with the raw block kept at -4;
		// for example, raw 0x1000 gives (0x1000 + 35) & ~31 = 0x1020.
		Assert.Equal(vector[0], (raw + 35) & ~31);
		Assert.False(Module1.bsv((std.bb*)vector, 0u));
		Assert.Equal(new[] { 0, 0, 0 }, new Span<int>(vector, 3).ToArray());
		// 357913942 × 12 = 4294967304 bytes, the first count whose size no longer fits in 32 bits.
		Assert.Throws<InvalidOperationException>(() => Module1.bsv((std.bb*)vector, 357913942u));
		Assert.Throws<ArgumentException>(() => (int)Module1.bxj(null, 2147483648u));
	}

	[Fact]
	public void CriticalSectionSerialisesAndSingleLockReleases()
	{
		int section = (int)Module1.@new(32u);
		int* counter = (int*)Module1.@new(4u);
		Assert.Equal(0, Module1.cej((CCriticalSection*)section));
		ThreadStart add = () =>
		{
			for (int i = 0; i < 100000; i++)
			{
				Module1.ceg((CCriticalSection*)section, uint.MaxValue);
				*counter = *counter + 1;
				Module1.cei((CCriticalSection*)section);
			}
		};
		Thread first = new Thread(add);
		Thread second = new Thread(add);
		first.Start();
		second.Start();
		first.Join();
		second.Join();
		Assert.Equal(200000, *counter);
		int* singleLock = (int*)Module1.@new(12u);
		singleLock[0] = section;
		// Word 0 is the section and word 2 the held flag, so cec has a held lock to give up.
		singleLock[2] = 1;
		Module1.ceg((CCriticalSection*)section, uint.MaxValue);
		Thread waiter = new Thread(add);
		waiter.Start();
		Assert.False(waiter.Join(100));
		Assert.Equal(200000, *counter);
		Module1.cec((CSingleLock*)singleLock);
		Assert.True(waiter.Join(10000));
		Assert.Equal(0, singleLock[2]);
		Assert.Equal(300000, *counter);
	}

	[Fact]
	public void HresultsRaiseTheirExceptions()
	{
		Assert.Throws<OutOfMemoryException>(() => Module1.cel(unchecked((int)0x8007000E)));
		Assert.Equal(unchecked((int)0x80004005), Assert.Throws<COMException>(() => Module1.cel(unchecked((int)0x80004005))).ErrorCode);
	}
}
