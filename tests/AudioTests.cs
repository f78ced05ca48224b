/// <summary>
/// Drives the audio routines on buffers and small objects taken from the code's heap. Those blocks
/// come back zeroed, so every sample a test does not set is silence. The asserted numbers pin the
/// pop score, the meter, the normalisation gain and clamping, the name cleanup, and the
/// stop-then-close order for the playback device.
/// </summary>
public unsafe class AudioTests
{
	[Fact]
	public void PopScoreCountsClipRunsAndLoudRuns()
	{
		// The 2100 bytes hold 1050 samples, the most any call below reads.
		short* buffer = (short*)Module1.@new(2100u);
		for (int i = 20; i < 26; i++)
		{
			buffer[i] = -30000;
		}
		for (int i = 40; i < 48; i++)
		{
			buffer[i] = 30000;
		}
		Assert.Equal(1, Module1._CheckPopSound(buffer, 100));
		for (int i = 100; i < 190; i++)
		{
			buffer[i] = 1000;
		}
		Assert.Equal(1, Module1._CheckPopSound(buffer, 200));
		buffer[190] = -1100;
		// A lone -1100 leaves the score at 1, while +1100 in the same place gives 310, so the sign
		// of the peak matters.
		Assert.Equal(1, Module1._CheckPopSound(buffer, 200));
		buffer[190] = 1100;
		Assert.Equal(310, Module1._CheckPopSound(buffer, 200));
		for (int i = 0; i < 1050; i++)
		{
			buffer[i] = 1000;
		}
		Assert.Equal(410, Module1._CheckPopSound(buffer, 1050));
	}

	[Fact]
	public void LevelMeterClampsFlagsAndSmooths()
	{
		byte* recorder = (byte*)Module1.@new(320u);
		bool tooNoisy;
		Module1.aqx = 0.4f;
		*(short*)(recorder + 312) = 1000;
		Assert.Equal(0.2f, Module1.cdr((ETRecorder*)recorder, &tooNoisy), 5);
		Assert.False(tooNoisy);
		*(short*)(recorder + 312) = 32767;
		Assert.Equal(0.6f, Module1.cdr((ETRecorder*)recorder, &tooNoisy), 5);
		Assert.True(tooNoisy);
	}

	[Fact]
	public void NormalisationFollowsThirdBlockPeakAndClamps()
	{
		short* samples = (short*)Module1.@new(9000u);
		samples[10] = 20000;
		samples[1010] = -16000;
		samples[2010] = 13107;
		samples[3010] = 100;
		samples[4010] = 30000;
		samples[4020] = -20000;
		Module1.cea(null, samples, 4500);
		// Going from -16000 to -31999 puts the gain near 1.99994. 100 becomes 199, so results are
		// cut toward zero, and anything past the short range clamps to 32767 or -32768.
		Assert.Equal(32767, samples[10]);
		Assert.Equal(-31999, samples[1010]);
		Assert.Equal(26213, samples[2010]);
		Assert.Equal(199, samples[3010]);
		Assert.Equal(32767, samples[4010]);
		Assert.Equal(-32768, samples[4020]);
		samples[10] = 1000;
		// With 2999 samples the buffer is left as it was.
		Module1.cea(null, samples, 2999);
		Assert.Equal(1000, samples[10]);
		short* quiet = (short*)Module1.@new(6000u);
		quiet[2500] = 100;
		Module1.cea(null, quiet, 3000);
		Assert.Equal(100, quiet[2500]);
		quiet[0] = -32768;
		quiet[1000] = -32768;
		quiet[2000] = -32768;
		Module1.cea(null, quiet, 3000);
		Assert.Equal(79, quiet[2500]);
	}

	[Fact]
	public void RecordingNamesKeepTwoByteCharactersAndNumbersFollowTheFormula()
	{
		// 0x81 followed by 0x5C is one two-byte character in code page 936, so its backslash trail
		// byte survives, while '.', '#', ':' and the lone backslash are replaced.
		sbyte* name = Native.Bytes(new byte[] { (byte)'t', (byte)'.', 0x81, 0x5C, (byte)'#', (byte)':', (byte)'\\', (byte)'a' });
		Module1.cht(null, name);
		Assert.Equal(new byte[] { (byte)'t', (byte)'_', 0x81, 0x5C, (byte)'-', (byte)'-', (byte)'-', (byte)'a', 0 }, new System.Span<byte>(name, 9).ToArray());
		Assert.Equal(844438, Module1.chw(null, 100));
	}

	[Fact]
	public void StoppingPlaybackResetsTheDeviceAndTearDownClosesIt()
	{
		byte* pool = (byte*)Module1.@new(64u);
		int* device = (int*)Module1.@new(4u);
		*device = 1;
		*(int*)(pool + 52) = (int)device;
		Assert.True(Module1.cia((COwvPool*)pool));
		Assert.Equal(0, *device);
		// The player at pool +48 finds the device handle at its own +4, which is pool +52, and the
		// test then calls cho again with that handle already zero.
		Module1.cho((CAudioPlayer*)(pool + 48));
		Assert.Equal(0, *(int*)(pool + 52));
		Module1.cho((CAudioPlayer*)(pool + 48));
	}
}
