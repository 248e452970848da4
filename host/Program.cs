using System;

namespace Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Runner runner = Runner.Start("PlayerPrefs.txt");
			Console.Write(runner.Run(""));
			string line;
			while ((line = Console.ReadLine()) != null) {
				Console.Write(runner.Run(line));
				if (UnityEngine.Engine.HasQuit)
					return;
			}
			Console.Write(runner.Run("quit"));
		}
	}
}
