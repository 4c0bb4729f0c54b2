// The boat and its editor, and the own map: the furniture items (some owned from the start), the
// boat screen (the edit panel with the floor buttons, the furniture list and the remove button)
// and the own map's list and rank.
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        static readonly string[] furniture = { "Plank", "Chair", "Table", "Crate" };

        static partial void BoatParts()
        {
            Furniture();
            BoatMenu();
            data.GetComponent<MyMap>().minRank = 2;
            Furnish("Palm", ItemType.Building, 800, 0, 2);
            Furnish("Hut", ItemType.Building, 3000, 0, 1, 2, 2).priority = 1;
        }

        static TileObject Furnish(string name, ItemType type, int value, int layer, int start, int lines = 1, int cols = 1, int rotations = 1)
        {
            ItemValues v = Item(name, type, value, layer, lines, cols, rotations);
            v.startCount = start;
            return v.GetComponent<TileObject>();
        }

        // Planks are the deck (ground, auto-tiled); a chair stands on a plank; a table (two cells
        // in a line or a column by its rotation) pushes a crate away; a crate stays off the planks.
        static void Furniture()
        {
            TileObject plank = Furnish("Plank", ItemType.Terrain, 200, 0, 8, 1, 1, 16);
            plank.auto = plank.isGround = true;
            Furnish("Chair", ItemType.Furniture, 500, 1, 2, 1, 1, 4).overGround = 2;
            TileObject table = Furnish("Table", ItemType.Furniture, 1500, 1, 1, 2, 2, 2);
            table.priority = 1;
            table.GetComponent<ItemValues>().rankLimit = new[] { 2, 4, 6, 8 }; // owned and placed, by rank
            table.rotations[0].space = new[] { true, true, false, false };
            table.rotations[1].space = new[] { true, false, true, false };
            Furnish("Crate", ItemType.Other, 300, 1, 3).blockMask = 2;
        }

        static void BoatMenu()
        {
            Transform m = myBoatMenu.transform;
            MyBoatButton sail = B.Ui("Sail", m).Add<MyBoatButton>();
            sail.button = B.Btn(sail.transform, "Button", "go_fishing", sail, "go").gameObject;
            ToggleButtons modes = B.Ui("Modes", m).Add<ToggleButtons>();
            GameObject edit = B.Btn(modes.transform, "Edit", "edit", modes, "select", 1).gameObject;
            GameObject panel = B.Ui("EditPanel", modes.transform, false);
            modes.buttons = new[] { edit, panel };
            panel.Add<ShipScreenManager>();
            MyBoatManager floors = panel.Add<MyBoatManager>();
            floors.floorButtons = B.Ui("Floors", panel.transform).transform;
            FloorButton floor = B.Btn(panel.transform, "Floor", null, null, null).gameObject.Add<FloorButton>();
            floor.text = B.Label(floor.transform, "Label");
            floor.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(floor, "select");
            floor.gameObject.SetActive(false);
            floors.floorButton = floor;
            DynamicList list = ItemList(panel.transform, furniture);
            B.Btn(panel.transform, "Remove", "remove", manager, "removeSelect");
            B.Btn(panel.transform, "Done", "done", modes, "select", 0);
        }

        // The editor's list of furniture: one entry an owned item (its picture and count).
        static DynamicList ItemList(Transform parent, string[] names)
        {
            DynamicList list = B.Ui("Items", parent).Add<DynamicList>();
            list.manager = manager;
            list.names = names;
            list.group = B.Ui("Group", list.transform).transform;
            GameObject entry = B.Img(list.transform, "Entry").gameObject;
            entry.Add<UnityEngine.UI.Button>();
            B.Label(entry.transform, "Count");
            entry.SetActive(false);
            list.entry = entry;
            return list;
        }
    }
}
