// Stands in for the game's server: the command line start of the stand-in server (see Server.cs).
using System;
using System.Threading;

namespace QuizServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 0;
			string bank = null, files = null, seed = null;
			for (int i = 0; i + 1 < args.Length; i += 2) {
				switch (args[i]) {
				case "--port": port = int.Parse(args[i + 1]); break;
				case "--bank": bank = args[i + 1]; break;
				case "--files": files = args[i + 1]; break;
				case "--seed": seed = args[i + 1]; break;
				default: return Usage();
				}
			}
			if (bank == null || files == null || args.Length % 2 != 0) return Usage();
			using (var server = new Server(port, bank, files, seed)) {
				server.Start();
				Console.WriteLine("QuizServer listening on " + server.BaseUrl + "/");
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}

		static int Usage()
		{
			Console.Error.WriteLine("usage: QuizServer --port N --bank FILE --files DIR [--seed FILE]");
			return 2;
		}
	}
}
