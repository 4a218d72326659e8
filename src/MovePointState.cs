using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A walk from a position to a target; its path is searched when PathManager runs the task.
/// </summary>
public class MovePointState
{
    public Vector3 pos;
    public Vector3 tar;
    public List<Vector3> mWalkPath = new List<Vector3>();

    public MovePointState(Vector3 pos, Vector3 tar)
    {
        this.pos = pos;
        this.tar = tar;
    }

    /// <summary>
    /// Finds the walk path on the navigation mesh and hands it to the debug drawer when there is one.
    /// </summary>
    public void FindPath()
    {
        NavMeshPath path = new NavMeshPath();
        mWalkPath.Clear();
        if (NavMesh.CalculatePath(pos, tar, NavMesh.AllAreas, path))
        {
            mWalkPath.AddRange(path.corners);
        }
        if (MovePathDebug.instance != null)
        {
            MovePathDebug.instance.SetPath(mWalkPath, pos, tar);
        }
    }
}
