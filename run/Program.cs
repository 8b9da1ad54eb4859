// The start's entry: `dotnet run --project run` starts the game from its boot scene,
// `dotnet run --project run -- NAME` a developer test scene. While no typed line is waiting,
// frames go on at the game's pace; a command runs between two frames. End of input is quit.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        if (args.Length > 0) GameHost.BuildTestScene(args[0]);
        else GameHost.BuildBootScene();

        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        while (!Engine.QuitRequested)
        {
            string line;
            if (lines.TryTake(out line, TimeSpan.FromSeconds(Engine.FrameTime)))
            {
                string output = GameHost.Command(line);
                if (output.Length > 0) Console.WriteLine(output);
            }
            else if (lines.IsCompleted) Application.Quit();
            if (!Engine.QuitRequested) Engine.Frame();
        }
        Engine.Shutdown();
        return 0;
    }
}
