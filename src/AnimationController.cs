/*
 * Plays the score panel's in or out animation state from its start, on whichever layer holds it.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

    public Animator scorePanel;

	void Start () {
		
	}

    public void ScorePanelIn()
    {
        scorePanel.Play("ScorePanelIn", -1, 0.0f);
    }

    public void ScorePanelOut()
    {
        scorePanel.Play("ScorePanelOut", -1, 0.0f);
    }
}
