using UnityEngine;

/// <summary>
/// Logging for code outside MonoBehaviours.
/// </summary>
public static class Logger
{
    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
