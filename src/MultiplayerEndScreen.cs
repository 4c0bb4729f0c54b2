/*
 * Shows a finished multiplayer match as a win, loss or draw, plus both scores and, for a win only,
 * a total. Each show method activates the screen, which runs OnEnable to read the scores from
 * MultiplayerBattleManager. OnDisable hides every result panel, so the next showing starts with
 * only the panel it turns on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerEndScreen : MonoBehaviour {

	public GameObject win;
	public GameObject lose;
	public GameObject draw;
	public GameObject totalView;
	public Text youScoreText;
	public Text opponentScoreText;
	public Text totalText;

	void OnEnable () {
		youScoreText.text = MultiplayerBattleManager.instance.youScore.ToString();
		opponentScoreText.text = MultiplayerBattleManager.instance.opponentScore.ToString();
	}
	
	public void showWin(int total) {
		gameObject.SetActive(true);
		win.SetActive(true);
		totalView.SetActive(true);
		totalText.text = total.ToString();
	}

	public void showLose() {
		gameObject.SetActive(true);
		lose.SetActive(true);
	}

	public void showDraw() {
		gameObject.SetActive(true);
		draw.SetActive(true);
	}

	public void OnDisable() {
		win.SetActive(false);
		lose.SetActive(false);
		draw.SetActive(false);
		totalView.SetActive(false);
	}
}
