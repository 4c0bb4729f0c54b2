/*
 * Fills the rank screen from Stars: the current rank's sprite, a scale from 0 to maxStars with the
 * current star count, and a bar built from Stars' percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassViewManager : MonoBehaviour {

    public static ClassViewManager instance;

    public GameObject screen;
    public Image rankImage;
    public Text minText, maxText, fillText, emptyText;
    public RectTransform fillBar;
    public GameObject xpView;
    public GameObject maxRankView;
    public BarView barView;

    void Awake()
    {
        instance = this;
    }

    public void show()
    {
        screen.SetActive(true);
        Rank rank = Stars.instance.getRank();
        rankImage.sprite = rank.sprite;
        minText.text = "0";
        maxText.text = rank.maxStars.ToString();
        fillText.text = Stars.instance.stars.ToString();
        barView.Build(Stars.instance.getPercent());
        // The last index of ranks is the top rank, so exactly one of these two views is active.
        // With five ranks, rank 4 shows maxRankView.
        xpView.SetActive(Stars.instance.rank < Stars.instance.ranks.Length - 1);
        maxRankView.SetActive(Stars.instance.rank >= Stars.instance.ranks.Length - 1);
    }

    public void hide()
    {
        screen.SetActive(false);
    }

}
