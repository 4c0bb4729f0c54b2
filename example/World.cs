// The world: the two fishing maps and the player's own map (a tile grid with an objects layer,
// the piers that set the camera's limits by rank), the world menu that enters them, and the view
// that takes the player's taps and drags on the maps and the boat (the Manager).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        public static Map[] maps;
        public static Map myMapView;

        // Made by the parts of the jobs (each in its own file), when there.
        static partial void FishingMap(Map map, int k);
        static partial void NpcMap(Map map, int k);

        static TileMapLayer Layer(TileMap map, string name, int index)
        {
            TileMapLayer l = B.Go(name, map.transform).Add<TileMapLayer>();
            l.tileMap = map;
            l.spriteLayer = "Map";
            // Each layer's offset is a thousand times its index: index 0 gives 0 and index 1 would
            // give 1000. Every layer here uses index 0.
            l.layerOffset = index * 1000;
            return l;
        }

        static TileMap Grid(Transform parent, int lines, int cols)
        {
            TileMap t = parent.gameObject.Add<TileMap>();
            t.lines = lines;
            t.cols = cols;
            t.origin = B.Go("Origin", parent);
            // The origin moves left by a quarter of cols plus lines. A 16 by 16 map gives -8, and
            // the own 10 by 10 map gives -5.
            t.origin.transform.localPosition = new Vector3(-cols * 0.25f - lines * 0.25f, 0, 0);
            t.spriteLayer = "Map";
            return t;
        }

        static Map MapOf(string name, int k, string showName, string next)
        {
            Map m = B.Go(name, world, false).Add<Map>();
            m.name = name;
            TileMap grid = Grid(m.transform, 16, 16);
            TileMapLayer objects = Layer(grid, "Objects", 0);
            grid.layers = new MapLayer[] { objects };
            m.objects = objects;
            // The two boat positions are (2, 2) and (2, 8) on a 16 by 16 grid.
            m.shipI = 2; m.shipJ = 2; m.ship2I = 2; m.ship2J = 8;
            // The empty tile comes from the Ships component under globals, found even when that
            // object is inactive.
            m.emptyTile = globals.GetComponentInChildren<Ships>(true).emptyTile;
            MapValues v = m.gameObject.Add<MapValues>();
            v.showName = showName;
            v.next = next;
            Landscape l = m.gameObject.Add<Landscape>();
            // The rank-0 pier has limits of 16 by 10, and the rank-2 luxury pier has limits of 20
            // by 12.
            l.piers = new[] { Pier(m.transform, "Pier", 0, new Vector3(16, 10, 0)), Pier(m.transform, "LuxuryPier", 2, new Vector3(20, 12, 0)) };
            return m;
        }

        static Pier Pier(Transform parent, string name, int rank, Vector3 size)
        {
            GameObject o = B.Go(name, parent, false);
            B.Sprite2D(o.transform, "Sprite", B.Spr(name), Vector3.zero);
            // The limits object goes under the map's transform, next to the pier object o rather
            // than inside it.
            MeshRenderer limits = B.Go("Limits", parent).Add<MeshRenderer>();
            limits.size = size;
            return new Pier { o = o, limits = limits, rank = rank };
        }

        static void World()
        {
            world = B.Go("World").transform;
            // Each map's next names the other one, so CentralSea and EastRiver lead to each other.
            // A map's index k is reused by the partial builders and the world menu's buttons.
            maps = new[] { MapOf("CentralSea", 0, "Central Sea", "EastRiver"), MapOf("EastRiver", 1, "East River", "CentralSea") };
            for (int k = 0; k < maps.Length; k++)
            {
                FishingMap(maps[k], k);
                NpcMap(maps[k], k);
            }

            myMapView = B.Go("MyMapView", world, false).Add<Map>();
            myMapView.name = "MyMap";
            TileMap grid = Grid(myMapView.transform, 10, 10);
            TileMapLayer layer = Layer(grid, "Objects", 0);
            grid.layers = new MapLayer[] { layer };
            List<string> preNames = new List<string>();
            // preNames is passed in here and copied into DataProcess only once the rest of the
            // world is built.
            Edited(layer, 0, "mymap", preNames);
            myMapView.objects = layer;
            // shipI is set to -1 here, unlike the fishing maps, which get (2, 2).
            myMapView.shipI = -1;
            // The own map has one rank-0 pier, with smaller limits of 12 by 8.
            myMapView.gameObject.Add<Landscape>().piers = new[] { Pier(myMapView.transform, "Pier", 0, new Vector3(12, 8, 0)) };
            Maps m = globals.GetComponentInChildren<Maps>(true);
            m.maps = maps;
            m.myMap = myMapView;
            data.GetComponent<DataProcess>().mapsPreNames = preNames.ToArray();

            // WorldMenu reads Scenes.maps, so it runs after maps is set. MyMapMenu reads manager,
            // which View() sets, so View() must run before World().
            WorldMenu();
            MyMapMenu();
        }

        // The view over the maps and the boat: the Manager takes the taps and drags there.
        static void View()
        {
            GameObject view = B.Ui("View", canvas);
            manager = view.Add<Manager>();
            ManagerValues values = view.Add<ManagerValues>();
            values.placeSound = B.Snd(view.transform, "PlaceSound", 0.3f);
            values.rotateSound = B.Snd(view.transform, "RotateSound", 0.3f);
            manager.values = values;
            manager.UIParent = B.Ui("Markers", view.transform).transform;
            // The marker template starts inactive under the view, apart from Markers, which is the
            // UIParent.
            manager.UIObject = B.Ui("Marker", view.transform, false).Add<TileObjectUI>();
        }

        static void WorldMenu()
        {
            Transform w = worldMenu.transform;
            MapsManager maps = worldMenu.Add<MapsManager>();
            MapScreen screen = B.Ui("MapScreen", w).Add<MapScreen>();
            screen.buttons = B.Ui("Buttons", screen.transform);
            for (int k = 0; k < Scenes.maps.Length; k++)
                B.Btn(screen.buttons.transform, "Map" + k, "map_" + Scenes.maps[k].name, maps, "enter", k);
            Button back = B.Child(w, "Back").GetComponent<Button>();
            back.onClick.AddPersistentListener(globals.GetComponentInChildren<Maps>(true), "exitMap");
            // These two listeners are added to the same Back button that Ui() gave goMainMenu, so
            // pressing it also calls exitMap and toMainMenu.
            back.onClick.AddPersistentListener(globals.GetComponentInChildren<Ships>(true), "toMainMenu");
            // interstitial is set only on the world menu's ScreenState.
            worldMenu.GetComponent<ScreenState>().interstitial = true;
        }

        static void MyMapMenu()
        {
            Transform w = myMapMenu.transform;
            // This MapsManager is added but not kept in a variable.
            myMapMenu.Add<MapsManager>();
            MyMapManager my = myMapMenu.Add<MyMapManager>();
            my.manager = manager;
            my.nameText = B.Label(w, "Name");
            B.Btn(w, "Rename", "rename", my, "nameEdit");
            my.itemsButton = B.Btn(w, "ShowItems", "items", my, "showItems").gameObject;
            my.hideButton = B.Btn(w, "HideItems", "hide", my, "hideItems").gameObject;
            // The names match the shop's fourth list, Palm and Hut.
            my.itemsList = ItemList(w, new[] { "Palm", "Hut" });
            my.itemsView = my.itemsList.gameObject;
            my.rateView = B.Ui("Rate", w);
            my.rateText = B.Label(my.rateView.transform, "Stars");
            Button back = B.Child(w, "Back").GetComponent<Button>();
            // Back here gets toMainMenu on top of goMainMenu, but not exitMap.
            back.onClick.AddPersistentListener(globals.GetComponentInChildren<Ships>(true), "toMainMenu");
        }
    }
}
