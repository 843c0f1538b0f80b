using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: loads "MenuScene", then runs one command a line from standard input until it ends.
/// The saved stats are kept in the user's application-data folder and written at the end, as on quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "DinoRunner");
		PlayerPrefs.FilePath = Path.Combine(Directory.CreateDirectory(folder).FullName, "PlayerPrefs.txt");
		Host host = new Host(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0) host.Run(line.Trim());
		}
		PlayerPrefs.Save();
	}
}
