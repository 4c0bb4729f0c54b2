/*
 * A shared name-entry dialog that static show methods open through the last awakened instance; the
 * three-argument form also records a target object. confirm sends "Confirm" with the typed text to
 * that target through SendMessage, and cancel sends "Cancel". Both then clear the target and hide
 * the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NameCreateManager : MonoBehaviour {
  public GameObject screen;
  public Text text;
  public InputField inputText;

  private static NameCreateManager instance;

  private GameObject target;

  void Awake () {
    instance = this;
  }

  static public void show (string text) {
    instance.screen.SetActive(true);
    instance.text.text = text;
  }

  static public void show (string text, string value, GameObject target) {
    instance.screen.SetActive(true);
    instance.text.text = text;
    instance.inputText.text = value;

    instance.target = target;
  }

  public void hide () {
    screen.SetActive(false);
  }

  public void confirm () {
    if (instance.target != null) {
      instance.target.SendMessage("Confirm", inputText.text);
      instance.target = null;
    }

    hide();
  }

  public void cancel () {
    if (instance.target != null) {
      instance.target.SendMessage("Cancel");
      instance.target = null;
    }

    hide();
  }
}
