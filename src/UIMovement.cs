/*
 * Slides the score screen and its button on and off screen with iTween, using iMove as a two-state
 * toggle shared by both methods.
 */
using UnityEngine;

public class UIMovement : MonoBehaviour
{
    /// <summary>
    /// 0 means the next call moves items in and 1 means it moves them out; any other value makes
    /// both methods do nothing.
    /// </summary>
    [SerializeField] int iMove;
    public GameObject ScoreScreen;
    public GameObject ScoreButton;
    
    public void ScoreScreenInOut()
    {
        if (iMove == 0)
        {
            // Staggered delays start the screen before the button on the way in, while on the way
            // out the button leaves first.
            iTween.MoveTo(ScoreScreen, iTween.Hash("x", 283, "easetype", "easeInOutExpo", "loopType", "none", "delay", .1));
            iTween.MoveTo(ScoreButton, iTween.Hash("x", 283, "y", 200, "easetype", "easeInOutExpo", "loopType", "none", "delay", .3));
            iMove = 1;
        }
        else if (iMove == 1)
        {
            iTween.MoveTo(ScoreScreen, iTween.Hash("x", -500, "easetype", "easeInOutCirc", "loopType", "none", "delay", .5));
            iTween.MoveTo(ScoreButton, iTween.Hash("x", -500, "easetype", "easeInOutCirc", "loopType", "none", "delay", .1));
            iMove = 0;
        }
    }

    public void ScoreScreenButtons()
    {
        // Because this shares iMove with ScoreScreenInOut, after either method brings items in,
        // the next call to either method takes the outward branch.
        if (iMove == 0)
        {
            iTween.MoveTo(ScoreButton, iTween.Hash("x", 0, "y", -400, "easetype", "easeInOutExpo", "loopType", "none", "delay", .3));
            iMove = 1;
        }
        else if (iMove == 1)
        {
            iTween.MoveTo(ScoreButton, iTween.Hash("x", -500, "easetype", "easeInOutExpo", "loopType", "none", "delay", .1));
            iMove = 0;
        }
    }

}
