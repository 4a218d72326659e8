using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named values that a panel's prefab holds for its script.
/// </summary>
public class UIPanelData : MonoBehaviour
{
    public List<string> keys = new List<string>();
    public List<object> values = new List<object>();

    public T getValue<T>(string key)
    {
        int i = keys.IndexOf(key);
        return i < 0 ? default(T) : (T)values[i];
    }
}
