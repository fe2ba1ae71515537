// Starts the game at the first menu and reads the player's input, one action a line (Host.help),
// until the input ends. PlayerPrefs are kept in the file that PLAYERPREFS names, else
// playerprefs.json in the current folder.
using System;

public static class Program
{
	public static void Main()
	{
		Host.Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.json");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string answer = Host.Run(line);
			if (answer.Length > 0) Console.WriteLine(answer);
		}
	}
}
