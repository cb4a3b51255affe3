// Stand-in for the game's server: `dotnet run --project stubs/GameServer -- PORT` serves until stopped.
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		Server server = Server.Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("Game server stand-in at " + server.Url);
		Thread.Sleep(Timeout.Infinite);
	}
}
