/*
 * A row of stars showing a fractional rating. Each frame, star i fills by rating minus i, clamped
 * to 0-1, so 2.5 gives full, full, half.
 */
using UnityEngine;

public class VoteStarsView : MonoBehaviour {
    public VoteStar[] stars;
    float rating;
    bool canEdit;

    void OnEnable()
    {
        // The rating resets to zero each time the row is enabled.
        rating = 0;
        Update();
    }

    public void set(float rating)
    {
        // Ignored unless editing is enabled.
        if(canEdit) this.rating = rating;
    }

    public void set(int rating)
    {
        if (canEdit) this.rating = rating;
    }

    public float get()
    {
        return rating;
    }

    public void setEdit(bool e)
    {
        canEdit = e;
    }

    void Update()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].set(Mathf.Clamp01(rating-i));
        }
    }

}
