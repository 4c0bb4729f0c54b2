using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class BoatTests
{
    const string Panel = "Canvas/Menus/MyBoatMenu/Modes/EditPanel/", MyMap = "Canvas/Menus/MyMapMenu/";

    static void Own(int boat) { PlayerPrefs.SetInt("ships" + boat + ".a=", 1); }

    static Vector2 At(TileMap m, int i, int j) { return m.tileToPoint(i, j) + (TileSize.width + TileSize.height) * 0.5f; }

    static void TapTile(TileMap m, int i, int j) { Vector2 p = At(m, i, j); Host.Tap(p.x, p.y); }

    static void DragTile(TileMap m, int i, int j, int i2, int j2) { Vector2 a = At(m, i, j), b = At(m, i2, j2); Host.Drag(a.x, a.y, b.x, b.y); }

    static MapLayer[] Layers(int floor) { return Globals.ships.get().floors[floor].GetComponent<TileMap>().layers; }

    static string Layout(MapLayer l) { return string.Join(" ", l.getObjects().Select(o => o.name + "@" + o.i + "," + o.j + "r" + o.rotation)); }

    // On the boat screen the player edits floor 1B: places a plank and a chair on it,
    // rotates the chair, places a table, moves it and removes it; leaving edit mode bakes the
    // picture and the boat sails to the world; the layout and counts come back on the next run.
    // The save is older than Corrections' fixes: its chair in boat 9's slot moves to boat 10's
    // and counts once.
    [Fact]
    public void BoatEditorPlacesRotatesAndKeepsTheLayout()
    {
        using (TestGame game = new TestGame(seed: () => { Own(1); Own(9); Lay("ship911", ("Chair", 0, 0)); }))
        {
            Host.Frames(30);
            Assert.Equal(1, PlayerPrefs.GetInt("ship1011.n="));
            Host.Key("Cancel");
            Assert.False(Host.Find("Canvas/Dialogs/Msg/Screen").activeSelf);
            Host.Click("Canvas/Menus/MainMenu/Boat/Button");
            Host.Frames(20);
            Host.Click("Canvas/Menus/MyBoatMenu/Modes/Edit");
            Assert.True(ShipScreenManager.isEdit);
            Assert.Matches("1A(.|\n)*1B(.|\n)*Second Floor", Host.Show(Panel + "Floors"));
            Host.Click(Panel + "Floors/Floor1");
            Assert.True(Globals.ships.get().floors[1].gameObject.activeSelf && !Globals.ships.get().floors[0].gameObject.activeSelf);
            Assert.False(Host.Find("Globals/Ships/Yacht(Clone)/Floor2/Roof").activeSelf);
            TileMap map = Globals.ships.get().floors[1].GetComponent<TileMap>();
            Host.Click(Panel + "Items/Group/Plank");
            TapTile(map, 3, 3);
            Host.Click(Panel + "Items/Group/Chair");
            TapTile(map, 3, 3);
            TapTile(map, 3, 3);
            Assert.Equal("Chair@3,3r1", Layout(Layers(1)[0]));
            Assert.Equal(0.5f, Layers(1)[1].getObjects()[0].GetComponentInChildren<SpriteRenderer>().color.a);
            Host.Click(Panel + "Items/Group/Table");
            DragTile(map, 2, 2, 0, 1);
            TapTile(map, 5, 5);
            Scenes.manager.startPlace("Table");
            TapTile(map, 5, 5);
            Assert.Equal("Chair@3,3r1 Table@0,1r0", Layout(Layers(1)[0]));
            Assert.Equal(0, ItemsAttrs.get("Table").count);
            TapTile(map, 0, 2);
            DragTile(map, 0, 2, 4, 6);
            Assert.Equal("Chair@3,3r1 Table@4,5r0", Layout(Layers(1)[0]));
            Host.Click(Panel + "Remove");
            Assert.Equal(1, ItemsAttrs.get("Table").count);
            Assert.Contains("Count \"7\"", Host.Show(Panel + "Items/Group/Plank"));
            BakeShipData picture = Globals.ships.bakeData[0];
            Host.Click(Panel + "Done");
            Host.Frames(5);
            Assert.False(ShipScreenManager.isEdit);
            Assert.True(Host.Find("Globals/Ships/Yacht(Clone)/Floor2/Roof").activeSelf);
            Assert.NotSame(picture, Globals.ships.bakeData[0]);
            Assert.True(Globals.ships.bakeData[0].finished);
            Host.Click("Canvas/Menus/MyBoatMenu/Sail/Button");
            Host.Frames(20);
            Assert.True(Scenes.worldMenu.activeSelf);
            Assert.Empty(game.exceptions);
            game.Restart();
            Host.Frames(10);
            Assert.Equal("Plank@3,3r0 Chair@3,3r1", Layout(Layers(1)[1]) + " " + Layout(Layers(1)[0]));
            Assert.Equal(2, ItemsAttrs.get("Chair").count);
        }
    }

    static TileObject New(string item) { return Object.Instantiate(ItemsAttrs.get(item).o).GetComponent<TileObject>(); }

    static TileObject Put(MapLayer l, string item, int i, int j, int r = 0) { TileObject o = New(item); l.placeObject(o, i, j, r); return o; }

    // A saved layout: item names and cells under a preName.
    static void Lay(string pre, params (string name, int i, int j)[] items)
    {
        PlayerPrefs.SetInt(pre + ".n=", items.Length);
        for (int k = 0; k < items.Length; k++)
        {
            PlayerPrefs.SetString(pre + "," + k + ".name=", items[k].name);
            PlayerPrefs.SetInt(pre + "," + k + ".y=", items[k].i);
            PlayerPrefs.SetInt(pre + "," + k + ".x=", items[k].j);
        }
    }

    // TileMapLayer's rules on a boat floor (objects layer 0, deck layer 1). The saved chair on a
    // plank loads (the deck loads first), the one off the planks goes back to the owned count.
    // Off the grid fails; a chair needs a plank (overGround); a crate stays off planks
    // (blockMask); a table (priority 1) evicts a crate, whose cell a crate then can't take; planks
    // auto-tile; removing a plank takes down the chair on it and both go back to the counts, but
    // not a chair that moved away from it, nor one whose plank turns or fails to move.
    [Fact]
    public void TileRulesDecideWhereObjectsGo()
    {
        using (TestGame game = new TestGame(seed: () => { Own(0); Lay("ship012", ("Plank", 3, 3)); Lay("ship011", ("Chair", 3, 3), ("Chair", 0, 0)); }))
        {
            Host.Frames(5);
            MapLayer objects = Layers(0)[0], deck = Layers(0)[1];
            Assert.Equal("Chair@3,3r0", Layout(objects));
            Assert.Equal(3, ItemsAttrs.get("Chair").count);
            TileObject plank = deck.getObjects()[0];
            Put(deck, "Plank", 4, 3);
            TileObject crate = Put(objects, "Crate", 1, 1);
            Assert.Equal(11, plank.rotation);
            (string item, int i, int j, int r, bool valid)[] cases = {
                ("Chair", 4, 3, 0, true), ("Chair", 0, 0, 0, false), ("Crate", 3, 3, 0, false), ("Crate", 0, 0, 0, true),
                ("Table", 1, 0, 0, true), ("Crate", 1, 1, 0, false), ("Table", 5, 7, 0, false), ("Table", 5, 0, 1, false),
                ("Table", 4, 0, 1, true), ("Chair", -1, 3, 0, false) };
            foreach (var c in cases)
            {
                TileObject o = New(c.item);
                Assert.True(c.valid == objects.validObject(o, c.i, c.j, c.r), c.item + " at " + c.i + "," + c.j);
                if (c.valid) objects.placeObject(o, c.i, c.j, c.r); else Object.Destroy(o.gameObject);
            }
            Host.Frames(1);
            Assert.False(crate);
            Assert.Equal("Chair@3,3r0 Chair@4,3r0 Crate@0,0r0 Table@1,0r0 Table@4,0r1", Layout(objects));
            plank.remove();
            Host.Frames(1);
            Assert.Equal("Chair@4,3r0 Crate@0,0r0 Table@1,0r0 Table@4,0r1", Layout(objects));
            Assert.Equal(0, deck.getObjects()[0].rotation);
            Assert.Equal(new[] { 9, 4 }, new[] { ItemsAttrs.get("Plank").count, ItemsAttrs.get("Chair").count });
            Put(deck, "Plank", 4, 4);
            objects.moveObject(objects.getObjects()[0], 4, 4);
            deck.getObjects()[0].remove();
            deck.moveObject(deck.getObjects()[0], -1, 4);
            deck.rotateObject(deck.getObjects()[0]);
            Host.Frames(1);
            Assert.Equal("Crate@0,0r0 Table@1,0r0 Table@4,0r1 Chair@4,4r0", Layout(objects));
            Assert.Empty(game.exceptions);
        }
    }

    // The world menu enters a map: the boat is placed at the map's ship cell, the pier of
    // the player's rank is shown and the camera, dragged far, stays within that pier's limits.
    [Theory]
    [InlineData(2, "LuxuryPier", 10, 6)]
    public void MapShowsTheBoatAndKeepsTheCameraInItsLimits(int rank, string pier, float halfWidth, float halfHeight)
    {
        using (TestGame game = new TestGame(seed: () => { Own(0); PlayerPrefs.SetInt("rank", rank); PlayerPrefs.SetInt("my_map_msg", 1); }))
        {
            Host.Frames(30);
            Host.Click("Canvas/Menus/MainMenu/World");
            Host.Frames(20);
            Host.Click("Canvas/Menus/WorldMenu/MapScreen/Buttons/Map0");
            Host.Frames(5);
            Assert.Same(Scenes.maps[0], Globals.maps.getActual());
            Assert.False(Scenes.maps[1].gameObject.activeSelf || Globals.ships.get().gameObject.activeSelf);
            Assert.Contains("ShipObject@2,2r0", Layout(Scenes.maps[0].objects));
            Assert.True(Host.Find("World/CentralSea/" + pier).activeSelf);
            Camera cam = Camera.main;
            foreach (float d in new[] { 60f, -60f })
            {
                for (int k = 0; k < 8; k++) Host.Drag(0, 0, d, d);
                Host.Frames(30);
                Vector3 p = cam.transform.position;
                float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
                Assert.True(Mathf.Abs(Mathf.Abs(p.x) + w - halfWidth) < 0.01f && Mathf.Abs(Mathf.Abs(p.y) + h - halfHeight) < 0.01f, p + " " + w + "x" + h);
            }
            Host.Click("Canvas/Menus/WorldMenu/Back");
            Host.Frames(20);
            Assert.False(Globals.maps.getActual() || Scenes.maps[0].gameObject.activeSelf);
            Assert.True(Globals.ships.get().gameObject.activeSelf);
            Assert.Empty(game.exceptions);
        }
    }

    // Reaching rank 2 unlocks the own map with a message shown once (closed by the back key,
    // which presses its Ok); the player opens it, renames it and places a palm; the name and the
    // palm come back on the next run.
    [Fact]
    public void OwnMapUnlocksAtItsRankAndKeepsNameAndItems()
    {
        using (TestGame game = new TestGame(seed: () => { PlayerPrefs.SetInt("rank", 1); PlayerPrefs.SetInt("stars-int", 299); }))
        {
            Host.Frames(5);
            Assert.False(Host.Find("Canvas/Menus/MainMenu/MyMap/Button").activeSelf);
            Assert.True(Host.Find("Canvas/Menus/MainMenu/MyMap/Lock").activeSelf);
            Stars.instance.addStars(1);
            Host.Frames(2);
            Assert.Contains("Your own map is unlocked!", Host.Show("Canvas/Dialogs/Msg"));
            Host.Key("Cancel");
            Host.Click("Canvas/Menus/MainMenu/MyMap/Button");
            Host.Frames(20);
            Assert.Same(Scenes.myMapView, Globals.maps.getActual());
            Host.Click(MyMap + "Rename");
            Host.Type("Canvas/Dialogs/NameCreate/Screen/Input", "Coral Reef");
            Host.Click("Canvas/Dialogs/NameCreate/Screen/Confirm");
            Host.Click(MyMap + "ShowItems");
            Host.Click(MyMap + "Items/Group/Palm");
            TapTile(Scenes.myMapView.objects.tileMap, 0, 0);
            Assert.Equal("Palm@5,5r0", Layout(Scenes.myMapView.objects));
            Host.Click(MyMap + "Back");
            Host.Frames(20);
            Assert.False(Scenes.myMapView.gameObject.activeSelf);
            game.Restart();
            Host.Frames(5);
            Assert.False(Host.Find("Canvas/Dialogs/Msg/Screen").activeSelf);
            Host.Click("Canvas/Menus/MainMenu/MyMap/Button");
            Host.Frames(20);
            Assert.Contains("Name \"Coral Reef\"", Host.Show("Canvas/Menus/MyMapMenu"));
            Assert.Equal("Palm@5,5r0", Layout(Scenes.myMapView.objects));
            Assert.Equal(1, ItemsAttrs.get("Palm").count);
            Assert.Empty(game.exceptions);
        }
    }
}
