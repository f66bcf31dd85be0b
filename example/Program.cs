using System;

// dotnet run --project example -- SCENE [WIDTHxHEIGHT], then one command a line on standard input.
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: SCENE [WIDTHxHEIGHT]; scenes: " + string.Join(", ", Host.SceneNames()));
			return 2;
		}
		var size = args.Length > 1 ? args[1].Split('x') : null;
		if (size != null) Host.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
		Host.Load(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				var output = Host.Run(line);
				if (output != null) Console.Write(output);
			}
			catch (ArgumentException e) { Console.Error.WriteLine(e.Message); }
		}
		return 0;
	}
}
