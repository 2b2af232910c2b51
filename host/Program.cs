using System;

/// <summary>
/// The start: plays Unity's part. Loads the scene named on the command line (Cover by default), then runs one
/// command of standard input at a time until it ends.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		GameHost.Start(args.Length > 0 ? args[0] : "Cover");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			GameHost.Run(line);
		}
	}
}
