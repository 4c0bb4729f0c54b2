using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NameCreateManager : MonoBehaviour {
  public GameObject screen;
  public Text text;
  public InputField inputText;

  private static NameCreateManager m;

  private GameObject obj;

  void Awake () {
    m = this;
  }

  static public void show (string text) {
    m.screen.SetActive(true);
    m.text.text = text;
  }

  static public void show (string text, string value, GameObject obj) {
    m.screen.SetActive(true);
    m.text.text = text;
    m.inputText.text = value;

    m.obj = obj;
  }

  public void hide () {
    screen.SetActive(false);
  }

  public void confirm () {
    if (m.obj != null) {
      m.obj.SendMessage("Confirm", inputText.text);
      m.obj = null;
    }

    hide();
  }

  public void cancel () {
    if (m.obj != null) {
      m.obj.SendMessage("Cancel");
      m.obj = null;
    }

    hide();
  }
}
