/*
 * Drives a map screen whose mode flag, set by showItems or hideItems, switches between an items
 * panel with a hide button and a rating panel with an items button. Update rewrites the UI only
 * when the mode or the presence of items changes. OnEnable resets that cache, fills in the map
 * name and the user's star rating, forces the rating mode, refreshes at once and then calls
 * Globals.maps.showMap; OnDisable calls exitMap.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyMapManager : MonoBehaviour {
  public static MyMapManager instance;

  public Manager manager;

  public GameObject itemsButton, hideButton;
  public GameObject itemsView;
  public DynamicList itemsList;

  public GameObject rateView;
  public Text rateText;

  [Space]
  public Text nameText;

  /// <summary>
  /// Starts at -1 because mode is only ever 0 or 1, so the first Update after OnEnable always
  /// refreshes the UI.
  /// </summary>
  private int lastMode = -1;
  private int downMode;
  private int mode;

  private bool lastAnyItem;

  void Awake () {
    instance = this;
  }

  public void Update () {
    bool anyItem = ItemsAttrs.anyItem(itemsList.names);

    if (mode != lastMode || anyItem != lastAnyItem) {
      if (mode == 0) {
        itemsView.SetActive(anyItem);
        itemsButton.SetActive(false);
        hideButton.SetActive(true);

        rateView.SetActive(false);
      } else {
        itemsView.SetActive(false);
        itemsButton.SetActive(true);
        hideButton.SetActive(false);

        rateView.SetActive(true);
      }

      lastMode = mode;
      lastAnyItem = anyItem;
    }
  }

  void OnEnable () {
    lastAnyItem = false;
    lastMode = -1;

    nameText.text = MyMap.instance.name;

    PlayerInfo p = MultiplayerSocial.instance.getUser();

    if (p != null) rateText.text = p.getStars().ToString("F1");

    hideItems();
    Update();

    Globals.maps.showMap();
  }

  public void OnDisable () {
    Globals.maps.exitMap();
  }

  public void showItems () {
    mode = 0;
  }

  public void hideItems () {
    mode = 1;
  }

  public void nameEdit () {
    NameCreateManager.show(TextLang.get("map_write_name"), nameText.text, gameObject);
  }

  /// <summary>
  /// NameCreateManager calls this through SendMessage and passes the entered text.
  /// </summary>
  public void Confirm (string name) {
    nameText.text = name;
    MyMap.instance.name = name;
  }
}
