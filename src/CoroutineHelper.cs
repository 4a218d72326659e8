using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a callback after some frames or seconds, for code that has no MonoBehaviour of its own.
/// </summary>
public class CoroutineHelper : TSingleton<CoroutineHelper>
{
    public static void StartYieldWaitFramesCallback(float frames, Action callback)
    {
        Instance.StartCoroutine(WaitFrames(frames, callback));
    }

    public static void StartYieldWaitSecondsCallback(float seconds, Action callback)
    {
        Instance.StartCoroutine(WaitSeconds(seconds, callback));
    }

    private static IEnumerator WaitFrames(float frames, Action callback)
    {
        for (int i = 0; i < frames; i++)
        {
            yield return null;
        }
        callback();
    }

    private static IEnumerator WaitSeconds(float seconds, Action callback)
    {
        yield return new WaitForSeconds(seconds);
        callback();
    }
}
