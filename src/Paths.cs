/*
 * Moves the target forever along a closed Catmull-Rom path through five waypoints and turns it to
 * face along its route.
 */
using UnityEngine;
using DG.Tweening;
public class Paths : MonoBehaviour {
	public Transform target;
	public PathType pathType = PathType.CatmullRom;
	public Vector3[] waypoints = new Vector3[] {
		new Vector3(4,2,6),
 		new Vector3(8,6,14),
 		new Vector3(4,6,14),
 		new Vector3(0,6,6),
 		new Vector3(-3,0,0)
	};

	void Start(){
		// Each lap takes 4 seconds; SetOptions(true) closes the path back to the first waypoint.
		Tween t = target.DOPath(waypoints, 4f, pathType, PathMode.Full3D, 10, null).SetOptions(true, AxisConstraint.None, AxisConstraint.None)
		.SetLookAt(0.001f);
		t.SetEase(Ease.Linear).SetLoops(-1);
	}
}
