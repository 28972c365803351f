/*
 * Singleton through which the game speaks to the player; each message is shown through Debug at its
 * level.
 */
using UnityEngine;

public class Logger : Singleton<Logger>
{
    public void LogInfo(string message)
    {
        Debug.Log(message);
    }

    public void LogWarning(string message)
    {
        Debug.LogWarning(message);
    }

    public void LogError(string message)
    {
        Debug.LogError(message);
    }
}
