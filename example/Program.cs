// Starts the game: loads the menu scene, then reads a player's touches as commands, one a line,
// until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Commands.Start();
        Console.WriteLine(Commands.Help);
        Commands.PrintScreen();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("not on this screen (" + e.Message + ")");
            }
            if (!Host.quit)
            {
                Commands.PrintScreen();
            }
        }
    }
}
