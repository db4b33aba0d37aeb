/*
 * After one second, builds a DOTween sequence that slides, turns and recolors the cube, then plays
 * it back and forth forever.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Sequences2 : MonoBehaviour 
{	
	public Transform cube;
	public float duration = 4f;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);

		Sequence s = DOTween.Sequence ();
		s.Append (cube.DOMoveX (6f, duration).SetRelative ().SetEase(Ease.InOutQuad));
		// The cube turns to 45 degrees and back over two halves, which spans the whole move.
		s.Insert(0f, cube.DORotate (new Vector3 (0f, 45f, 0f), duration * 0.5f, RotateMode.Fast).SetEase (Ease.InQuad).SetLoops (2, LoopType.Yoyo));
		s.Insert (duration * 0.5f, cube.GetComponent<Renderer>().material.DOColor(Color.yellow, duration * 0.5f));
		s.SetLoops (-1, LoopType.Yoyo);
	}
}
