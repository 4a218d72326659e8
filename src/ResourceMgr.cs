using System;
using UnityEngine;

/// <summary>
/// What a model load carries to its callback.
/// </summary>
public class ResLoadParams
{
    public string info;
    public object userdata0;
    public object userdata1;
    public object userdata2;
}

public class ResourceMgr : Singleton<ResourceMgr>
{
    /// <summary>
    /// Loads the model prefab at uri and hands it, or null, to the callback with the params.
    /// </summary>
    public void LoadModel(string uri, Action<ResLoadParams, GameObject> callback, ResLoadParams param)
    {
        callback(param, Resources.Load(uri) as GameObject);
    }

    public GameObject LoadEffect(string path)
    {
        return Resources.Load(path) as GameObject;
    }
}
