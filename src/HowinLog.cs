using UnityEngine;

public static class HowinLog
{
    /// <summary>
    /// Logs the arguments on one line, separated by spaces.
    /// </summary>
    public static void Log(params object[] args)
    {
        Debug.Log(string.Join(" ", args));
    }

    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
