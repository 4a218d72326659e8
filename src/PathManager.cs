/*
 * Queues path tasks and runs FindPath on the oldest one per Update call, so searches go one at a
 * time in arrival order.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathManager : TSingleton<PathManager>
{
    List<MovePointState> lstTask = new List<MovePointState>();
    public void AddTask(MovePointState task)
    {
        lstTask.Add(task);
    }
    public void Update()
    {
        if (lstTask.Count > 0)
        {
            // 1.获得任务
            MovePointState task = lstTask[0];
            lstTask.RemoveAt(0);
            // 2.执行任务
            // find path
            task.FindPath();
        }
    }
}
