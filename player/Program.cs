// The start: reads commands from the file given, else standard input, and prints what happens.
using System;
using System.IO;

static class Program
{
	static void Main(string[] args)
	{
		var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Commands.Start();
		for (string line; (line = input.ReadLine()) != null; )
		{
			if (Console.IsInputRedirected || args.Length > 0) Console.WriteLine("> " + line);
			try { Commands.Execute(line); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { Console.WriteLine("? " + e.Message); }
		}
	}
}
