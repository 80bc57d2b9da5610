// The start program: plays the engine's part for the quiz scripts (see Game.cs). It builds the scenes,
// runs the frames, prints the first screen, then reads one command a line from standard input:
// click NAME|A/B, slide NAME VALUE, toggle NAME, wait SECONDS, show, quit.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		var o = new GameOptions { DataDir = Path.Combine(Environment.CurrentDirectory, "quiz-data") };
		for (int i = 0; i < args.Length; i++) {
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i]) {
			case "--server": o.ServerUrl = value; i++; break;
			case "--data": o.DataDir = value; i++; break;
			case "--facebook": o.FacebookFile = value; i++; break;
			default: value = null; break;
			}
			if (value == null) {
				Console.Error.WriteLine("usage: Host [--server URL] [--data DIR] [--facebook FILE]");
				return 2;
			}
		}
		var game = Game.Start(o);
		Console.WriteLine(game.Show());
		string line;
		while (!game.Quit && (line = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Console.WriteLine(game.Command(line));
		}
		return 0;
	}
}
