using System;

/// <summary>
/// The start: `dotnet run --project host [--data DIR] [--size WxH] [--lang English|Russian]`,
/// then one command a line on standard input (see README.md).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string data = "save", size = "480x320", lang = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--size") size = args[i + 1];
            else if (args[i] == "--lang") lang = args[i + 1];
            else
            {
                Console.Error.WriteLine("unknown option " + args[i]);
                return 2;
            }
        }
        Session session = new Session(data, size, lang);
        Console.WriteLine("scene " + UnityEngine.Application.loadedLevel + " (press play to start)");
        string line;
        while (!session.Ended && (line = Console.ReadLine()) != null)
        {
            Console.Write(session.Execute(line));
        }
        if (!session.Ended) session.Execute("quit");
        return 0;
    }
}
