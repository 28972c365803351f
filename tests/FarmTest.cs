/*
 * Base of the tests: each test loads the example's farm afresh, runs its first frame (Awake sets the
 * singletons) and drives it with the typed commands.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class FarmTest
{
    protected FarmTest()
    {
        Farm.Load();
        Farm.Run("wait 0.02");
    }

    /// <summary>Runs the typed commands and returns what the game printed meanwhile.</summary>
    protected static string Play(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Farm.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static TMP_Text Text(string name)
    {
        return Find(name).GetComponentInChildren<TMP_Text>();
    }

    protected static int Count(Item item)
    {
        return InventoryManager.Instance.NumberOfItems(item);
    }
}
