// Plays the host's part for one recording with a click in it: normalise it, score it for pops, read the meter, name it, and clean a score line.
using System;
using System.Text;

unsafe
{
	const int count = 3 * 16000;
	short* samples = (short*)Module1.@new(count * 2u);
	for (int i = 0; i < count; i++)
	{
		// Because i / 16000 is integer division, the tone's amplitude steps through 6000, 12000
		// and 18000 across the three runs of 16000 samples.
		samples[i] = (short)(6000 * Math.Sin(i * 2 * Math.PI * 440 / 16000) * (1 + i / 16000));
	}
	// Ten samples held at 31000 put the click on top of the tone.
	for (int i = 20000; i < 20010; i++)
	{
		samples[i] = 31000;
	}
	Module1.cea(null, samples, count);
	short peak = 0;
	for (int i = 0; i < count; i++)
	{
		peak = Math.Max(peak, Math.Abs(samples[i]));
	}
	Console.WriteLine($"normalised peak: {peak}");
	Console.WriteLine($"pop score: {Module1._CheckPopSound(samples, count)}");
	// A zeroed 320-byte block serves as the recorder, and only the short at +312 is filled in for
	// cdr, holding the normalised peak.
	byte* recorder = (byte*)Module1.@new(320u);
	*(short*)(recorder + 312) = peak;
	bool tooNoisy;
	float level = Module1.cdr((ETRecorder*)recorder, &tooNoisy);
	Console.WriteLine($"meter: {level:F3}, too noisy: {tooNoisy}");
	// GetBytes adds no terminator, so the text carries its own '\0' for new string(sbyte*) to stop
	// at.
	byte[] name = Encoding.ASCII.GetBytes("take 1: intro?.wav\0");
	sbyte* nameText = (sbyte*)Module1.@new((uint)name.Length);
	name.CopyTo(new Span<byte>(nameText, name.Length));
	Module1.cht(null, nameText);
	Console.WriteLine($"recording name: {new string(nameText)}");
	byte[] line = Encoding.ASCII.GetBytes("C4 |ff|D4 |p|E4 \0");
	// The score is a one-word CString whose word points at a heap copy of the line.
	int* score = (int*)Module1.@new(4u);
	*score = (int)Module1.@new((uint)line.Length);
	line.CopyTo(new Span<byte>((byte*)*score, line.Length));
	Module1.cfb(null, (ATL.az*)score);
	Module1.cfa(null, (ATL.az*)score);
	Console.WriteLine($"score line: \"{new string((sbyte*)*score)}\"");
}
