using System;

namespace Player
{
	/// <summary>
	/// The start: loads player.prefs, opens UILoading0, then reads one command a line from standard
	/// input and saves the preferences at quit or at the end of input.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			var host = new GameHost("player.prefs");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try
				{
					if (!host.Execute(line))
						break;
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
				}
			}
			host.Quit();
			return 0;
		}
	}
}
