/*
 * Locks a UI section while the player's rank is below the required rank and unlocks it once that
 * rank is reached. It re-applies the state only when the current or required rank differs from the
 * cached pair, so the work runs on changes rather than every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedView : MonoBehaviour {
    public Image rankImage;
    public int rank;

    /// <summary>
    /// Starting at -1 makes the first Update always apply a state.
    /// </summary>
    int lastRank = -1;
    int lastRequiredRank = -1;
    bool[] interactableBackup;
    Button[] buttons;

    // Update is called once per frame
    void Update() {
        // Load
        if (rankImage != null && rank > 0) {
            rankImage.sprite = Stars.instance.ranks[rank].sprite;
        }

        if (lastRank != Stars.instance.rank || lastRequiredRank != rank) {
            BlackWhiteGroup group = GetComponent<BlackWhiteGroup>();
            if (Stars.instance.rank >= rank) {
                group.reset();

                if (buttons != null) {
                    for (int i = 0; i < buttons.Length; i++) {
                        buttons[i].interactable = interactableBackup[i];
                    }
                    buttons = null;
                }

                if (rankImage != null) rankImage.enabled = false;
            } else {
                group.set();

                // Interactable flags are saved before disabling, so unlocking restores each button
                // as it was rather than simply enabling it.
                buttons = GetComponentsInChildren<Button>(true);
                interactableBackup = new bool[buttons.Length];
                for (int i = 0; i < buttons.Length; i++) {
                    interactableBackup[i] = buttons[i].interactable;
                    buttons[i].interactable = false;
                }

                if (rankImage != null) rankImage.enabled = true;
            }

            lastRank = Stars.instance.rank;
            lastRequiredRank = rank;
        }
    }
}
