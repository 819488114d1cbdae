using System;
using System.IO;
using SharpUnit;

// What the game logs while a test runs, kept to be read for exceptions; the test's TearDown
// gives the console back (Restore) if the test did not.
public static class TestLog
{
	private static TextWriter console;

	// What the game logs from now on.
	public static StringWriter Capture()
	{
		// A second Capture without Restore would save the capture's writer here, and the real
		// console would be lost.
		console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	public static void Restore()
	{
		// A second Restore does nothing, so a test may call it and its TearDown may call it again.
		if (console != null)
		{
			Console.SetOut(console);
			console = null;
		}
	}

	// The console is given back; what was logged meanwhile holds no exception.
	public static void AssertNoException(StringWriter log)
	{
		// Restores before asserting, so a failure still leaves the console back.
		Restore();
		Assert.False(log.ToString().Contains("exception:"));
	}
}
