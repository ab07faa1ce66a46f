// The host: does the Unity player's part. It loads the first scene, runs frames at 60 per second
// of game time and reads the player's commands from standard input (see Host).
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Host host = new Host(Console.Out);
			host.Start();
			string line;
			do line = Console.ReadLine() ?? "quit";
			while (host.Execute(line));
			return 0;
		}
	}
}
