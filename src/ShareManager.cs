/*
 * Holds a share input field; SystemLoaded returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareManager : MonoBehaviour {
  private static ShareManager instance;

  public InputField text;

  public static bool SystemLoaded () {
    return true;
  }
}
