/*
 * In Start, sets this object's Text colour by type. Blue and DarkBlue get fixed RGB values, and
 * any other type keeps its current colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextColor : MonoBehaviour {
    public TextColorType type;

	// Use this for initialization
    void Start () {
        switch (type)
        {
            case TextColorType.Blue:
                GetComponent<Text>().color=new Color(0.26f,0.44f,0.66f);
                break;

            case TextColorType.DarkBlue:
                GetComponent<Text>().color=new Color(0,0.34f,0.63f);
                break;
        }                
    }
    
    // Update is called once per frame
    void Update () {
    }
}
