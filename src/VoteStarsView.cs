using UnityEngine;

public class VoteStarsView : MonoBehaviour {
    public VoteStar[] stars;
    float n;
    bool canEdit;

    void OnEnable()
    {
        n = 0;
        Update();
    }

    public void set(float n)
    {
        if(canEdit) this.n = n;
    }

    public void set(int n)
    {
        if (canEdit) this.n = n;
    }

    public float get()
    {
        return n;
    }

    public void setEdit(bool e)
    {
        canEdit = e;
    }

    void Update()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].set(Mathf.Clamp01(n-i));
        }
    }

}
