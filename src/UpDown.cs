/*
 * A collapsible panel. downMode 0 shows the view, and 1 hides it and shows an up button. down and
 * up only set the mode; Update applies it when it changes.
 */
using UnityEngine;

public class UpDown : MonoBehaviour {

    public GameObject view;
    public GameObject upButton;
    public bool startHide;

    int downMode;
    int lastDownMode = -1;

    void Start () {
	
	}

	void Update () {
        if(downMode!=lastDownMode)
        {
            view.SetActive(downMode == 0);
            upButton.SetActive(downMode == 1);
            lastDownMode = downMode;
        }
    }

    void OnEnable()
    {
        if(startHide)
        {
            downMode = 1;
        }
        else
        {
            downMode = 0;
        }
        // Calling Update directly applies the start mode at once, before the first frame.
        Update();
    }

    public void down()
    {
        downMode=1;
    }

    public void up()
    {
        downMode = 0;
    }
}
