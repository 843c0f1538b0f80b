using System;

/// <summary>
/// The host: loads "MenuScene", then runs one command a line from standard input until it ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host host = new Host(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0) host.Run(line.Trim());
		}
	}
}
