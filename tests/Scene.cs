using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The engine stand-in is static: one scene plays at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays commands through the start, as a user types them.</summary>
static class Scene {

	/// <summary>What the run wrote, cut after each show, so that part k ends with the k-th show.</summary>
	public static string[] Play (string commands) {
		var output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Host.Run (new StringReader (commands));
		} finally {
			Console.SetOut (console);
		}
		return Regex.Split (output.ToString (), "(?<=\nscene: [^\n]*\n)");
	}
}
