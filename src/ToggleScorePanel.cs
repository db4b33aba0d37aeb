using UnityEngine;

/// <summary>
/// Applies the inverse of activatePanel to scorePanel from a UI event, then flips activatePanel,
/// so each press toggles the panel.
/// </summary>
public class ToggleScorePanel : MonoBehaviour {

	public GameObject scorePanel;
	private bool activatePanel = true;

	public void EnableScorePanel () {
		scorePanel.SetActive(!activatePanel);
		activatePanel = !activatePanel;
	}
}
