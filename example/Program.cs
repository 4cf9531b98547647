/*
 * Starts the game in a terminal: reads one command a line until the input ends or the game quits,
 * and prints the screen after each.
 */
using System;
using UnityEngine;

public class Program
{
    public static void Main()
    {
        Game game = new Game();
        Console.WriteLine(game.Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(game.Command(line));
        }
    }
}
