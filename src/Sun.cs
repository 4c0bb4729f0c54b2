/*
 * In mode 0, sets the global _LightColor shader colour from the colors gradient at the day time
 * factor. It also sets the main camera's background to waterColor multiplied by that colour.
 */
using UnityEngine;


public class Sun : MonoBehaviour {
    public Gradient colors;
    public bool onlyDay;

    public Color waterColor;


 
    int mode;

    static Sun instance;

    // Use this for initialization
    void Awake () {

        instance=this;
    }

    // Update is called once per frame
    void Update () {
        Color c=Color.white; 

        if (mode==0)
        {
            float t=TimeSystem.getTimeFactor();
            c=colors.Evaluate(t);
        } 

        Shader.SetGlobalColor("_LightColor",c);
        Camera.main.backgroundColor=new Color(waterColor.r*c.r,waterColor.g*c.g,waterColor.b*c.b,1);
    }

    /// <summary>
    /// Any mode other than 0 forces white light. This works on the last Sun awakened.
    /// </summary>
    public static void setMode (int i) {
        instance.mode=i;
    }
}
