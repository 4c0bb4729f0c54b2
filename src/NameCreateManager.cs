using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NameCreateManager : MonoBehaviour {
  public GameObject screen;
  public Text text;
  public InputField inputText;

  private static NameCreateManager instance;

  private GameObject obj;

  void Awake () {
    instance = this;
  }

  static public void show (string text) {
    instance.screen.SetActive(true);
    instance.text.text = text;
  }

  static public void show (string text, string value, GameObject obj) {
    instance.screen.SetActive(true);
    instance.text.text = text;
    instance.inputText.text = value;

    instance.obj = obj;
  }

  public void hide () {
    screen.SetActive(false);
  }

  public void confirm () {
    if (instance.obj != null) {
      instance.obj.SendMessage("Confirm", inputText.text);
      instance.obj = null;
    }

    hide();
  }

  public void cancel () {
    if (instance.obj != null) {
      instance.obj.SendMessage("Cancel");
      instance.obj = null;
    }

    hide();
  }
}
