// The start of the game. It does Unity's part: it loads "Main Screen", then reads one command a line
// from standard input until the input ends, "quit" is typed or the game calls Application.Quit.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output = Commands.Run(line);
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
    }
}
