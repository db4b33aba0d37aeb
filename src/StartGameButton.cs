/*
 * Forwards UI button events to methods on the assigned NewGameManager.
 */
using UnityEngine;

public class StartGameButton : MonoBehaviour {

	public NewGameManager ngm;

	public void StartGameButton1(){
		ngm.StartGame();
	}

	public void AddToListButton() {
		ngm.AddToList();
	}
}
