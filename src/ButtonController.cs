/*
 * Turns a numbered on-screen button into an answer for the game manager. ButtonPress logs a colour
 * and passes button numbers 1 to 4 to CheckAnswer, and any other number sends nothing. Pressing
 * the mouse on the button starts its sound, and releasing the mouse stops it.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{

    private SpriteRenderer theSprite;

    public int thisButtonNumber;

    private GameManager theGM;

    private AudioSource theSound;


    public NewGameManager ngm; //New Game Manager

    void Start()
    {
        // The sound is fetched once here, so OnMouseDown and OnMouseUp need an AudioSource on the
        // same object.
        theSound = GetComponent<AudioSource>();
    }

    public void ButtonPress()
    {
        if (thisButtonNumber == 1)
        {
            UnityEngine.Debug.Log("Red Button Pushed");
            ngm.CheckAnswer(1);
        }

        if (thisButtonNumber == 2)
        {
            UnityEngine.Debug.Log("Blue Button Pushed");
            ngm.CheckAnswer(2);
        }

        if (thisButtonNumber == 3)
        {
            UnityEngine.Debug.Log("Green Button Pushed");
            ngm.CheckAnswer(3);
        }

        if (thisButtonNumber == 4)
        {
            UnityEngine.Debug.Log("Purple Button Pushed");
            ngm.CheckAnswer(4);
        }
    }

    private void OnMouseDown()
    {
        theSound.Play();
    }

    /// <summary>
    /// OnMouseUp only logs and stops the sound; the answer is passed on only by ButtonPress.
    /// </summary>
    private void OnMouseUp()
    {

        if (thisButtonNumber == 1)
        {
            UnityEngine.Debug.Log("Red Button Pushed");

        }

        if (thisButtonNumber == 2)
        {
            UnityEngine.Debug.Log("Blue Button Pushed");

        }
        if (thisButtonNumber == 3)
        {
            UnityEngine.Debug.Log("Green Button Pushed");

        }

        if (thisButtonNumber == 4)
        {
            UnityEngine.Debug.Log("Purple Button Pushed");

        }

        theSound.Stop();
    }

}
