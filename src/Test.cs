/*
 * Moves its GameObject 200 units right, then back left, on alternate TestMove calls, with iMove as
 * the side flag.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	[SerializeField] private int iMove;

	// Use this for initialization
	void Start () {
		
	}
	
	public void TestMove () {
		// If iMove holds any value other than 0 or 1, TestMove does nothing.
		if(iMove == 0)
		{
			iTween.MoveBy(gameObject, iTween.Hash("x", 200, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1));
			iMove = 1;
		}
		else if(iMove == 1)
		{
			iTween.MoveBy(gameObject, iTween.Hash("x", -200, "easeType", "easeInOutExpo", "loopType", "none", "delay", .1));
			iMove = 0;
		}
	}
}
