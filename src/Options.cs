/*
 * Applies display settings with Screen.SetResolution. setRes uses a chosen resolution and keeps
 * the current fullscreen state, while setWindowed keeps the current size and turns fullscreen off
 * when its argument is true. update reads the saved width, height, refresh rate and windowed flag
 * from SecurePrefs, which default to the current resolution and to fullscreen.
 */
using UnityEngine;

public class Options : MonoBehaviour {
  public static Options instance;

  void Awake () {
    instance = this;
  }

  void Start () {
  }

  public void setRes (Resolution r) {
    Screen.SetResolution(r.width, r.height, Screen.fullScreen, r.refreshRate);
  }

  public void setWindowed (bool w) {
    Screen.SetResolution(Screen.width, Screen.height, !w, 60);
  }

  private void update () {
    int width = SecurePrefs.instance.getInt("screen_width", Screen.currentResolution.width, false, false);
    int height = SecurePrefs.instance.getInt("screen_height", Screen.currentResolution.height, false, false);
    int refreshRate = SecurePrefs.instance.getInt("screen_refresh", Screen.currentResolution.refreshRate, false, false);
    bool windowed = SecurePrefs.instance.getInt("screen_windowed", 0, false, false) == 1;

    Screen.SetResolution(width, height, !windowed, refreshRate);
  }
}

[System.Serializable]
public class ScreenShotOption {
  public string name;
  public int width, height;
}
