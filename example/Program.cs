/*
 * The start: builds the farm and plays the typed commands from standard input, one a line, until it ends.
 */
using System;

public static class Program
{
    public static void Main()
    {
        Farm.Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine($"> {line}");
            Farm.Run(line);
        }
    }
}
