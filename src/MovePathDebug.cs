/*
 * Draws the last path given to SetPath as scene gizmos, one unit up. It draws a blue
 * start-to-target line, then a red sphere at the first waypoint linked to the start, then small
 * spheres joined in order. Awake publishes the component through the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovePathDebug : MonoBehaviour {
    public static MovePathDebug instance;
    private List<Vector3> mWalkPath;
    private Vector3 pos, tar;

    private void Awake() {
        instance = this;
    }
	public void SetPath(List<Vector3> mWalkPath, Vector3 pos, Vector3 tar) {
        // Keeps the caller's list itself rather than a copy, so later edits to it show in the next
        // draw.
        this.mWalkPath = mWalkPath;
        this.pos = pos;
        this.tar = tar;
    }
	private void OnDrawGizmos() {
        Vector3 lift = Vector3.up;
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(pos + lift, tar + lift);

        if(mWalkPath == null || mWalkPath.Count == 0) {
            return;
        }

        Gizmos.color = Color.red;
        Gizmos.DrawSphere(mWalkPath[0] + lift, .4f);
        Gizmos.DrawLine(pos + lift, mWalkPath[0] + lift);

        if(mWalkPath.Count < 2) {
            return;
        }

        for(int i = 1; i < mWalkPath.Count; i++) {
            Gizmos.DrawSphere(mWalkPath[i] + lift, .1f);
            Gizmos.DrawLine(mWalkPath[i] + lift, mWalkPath[i - 1] + lift);
        }
    }
}
