/*
 * A star-voting dialog with boat, fish and map ratings. The parameterless show opens an editable
 * form for voting. show with a player displays that player's ratings read-only, with an OK button
 * instead of the vote button. vote rounds each rating to an integer and submits it, then shows
 * success or an already-voted message.
 */
using UnityEngine;

public class VoteScreen : MonoBehaviour {
    public GameObject screen;
    
    public VoteStarsView boatStars;
    public VoteStarsView fishStars;
    public VoteStarsView mapStars;

    public GameObject voteButton;
    public GameObject okButton;

    int mode;
    public void show()
    {
        screen.SetActive(true);
        boatStars.setEdit(true);
        fishStars.setEdit(true);
        mapStars.setEdit(true);
        voteButton.SetActive(true);
        okButton.SetActive(false);
    }

    public void show(bool me)
    {
        if (me)
        {
            show(MultiplayerSocial.instance.getUser());
        }
        else
        {
            show(MultiplayerSocial.instance.getViewUser());
        }
    }
    public void show(PlayerInfo user)
    {
        // A null user leaves the screen closed.
        if (user == null) return;

        screen.SetActive(true);

        // set only takes effect while editing is on, so editing is enabled, the values are set,
        // and then editing is locked.
        boatStars.setEdit(true);
        fishStars.setEdit(true);
        mapStars.setEdit(true);

        boatStars.set(user.getBoatStars());
        fishStars.set(user.getFishStars());
        mapStars.set(user.getMapStars());

        boatStars.setEdit(false);
        fishStars.setEdit(false);
        mapStars.setEdit(false);

        voteButton.SetActive(false);
        okButton.SetActive(true);
    }

    public void hide()
    {
        screen.SetActive(false);
    }

    public void vote()
    {
        // A false result from vote is reported as already voted; the dialog closes either way.
        if(!MultiplayerSocial.instance.vote(
             Mathf.RoundToInt( boatStars.get()),
             Mathf.RoundToInt(fishStars.get()),
             Mathf.RoundToInt(mapStars.get())))
        {
            MsgManager.show(TextLang.get("already_voted"));
        }
        else
        {
            MsgManager.show(TextLang.get("vote_sucess"));
        }
        hide();
    }

   

    
}
