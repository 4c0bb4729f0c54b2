// The parts of progress: the tutorial's steps with their arrows, the options screen, the social
// buttons (one locked below rank 1), the trophies shown in the world, the day and night objects of
// the fishing maps, and an item that earns stars.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static partial void ProgressParts()
        {
            Item("Lantern", ItemType.Furniture, 5000).minRank = 1;
            TutorialSteps();
            OptionsParts();
            SocialParts();
            foreach (Map m in maps) NightParts(m.transform);
        }

        // An arrow of the tutorial, pointing at a control.
        static GameObject ArrowAt(Transform target)
        {
            Arrow a = B.Img(tutorial.transform, "Arrow", B.Spr("arrow")).gameObject.Add<Arrow>();
            a.target = target.gameObject;
            a.yOffset = -1.2f;
            a.gameObject.SetActive(false);
            return a.gameObject;
        }

        // A short tutorial that a new player (a clean save) can follow: read and go on, open the
        // shop, buy the first boat, back to the harbour, open the world, enter a map, read the battle
        // tip (battles wait meanwhile), go back to the harbour.
        static void TutorialSteps()
        {
            RectTransform place = B.Ui("TextPlace", tutorial.transform).GetComponent<RectTransform>();
            place.anchoredPosition = new Vector2(0, -200);
            place.sizeDelta = new Vector2(600, 160);
            Transform world = B.Child(mainMenu.transform, "World"), buttons = B.Child(B.Child(worldMenu.transform, "MapScreen"), "Buttons");
            Transform back = B.Child(worldMenu.transform, "Back"), shop = B.Child(mainMenu.transform, "Shop"), shopBack = B.Child(shopMenu.transform, "Back");
            GameObject boats = shopMenu.GetComponentInChildren<SwapMenu>(true).menus[0];
            tutorial.steps = new[] {
                new Step { text = new TextLang { keyName = "tut_welcome" }, rect = place, arrow = ArrowAt(tutorial.nextButton.transform) },
                new Step { text = new TextLang { keyName = "tut_shop" }, rect = place, waitMode = 1, waitActive = shopMenu,
                    onlyActive = mainMenu, onlyActiveChild = shop.GetSiblingIndex(), arrow = ArrowAt(shop) },
                new Step { text = new TextLang { keyName = "tut_boat" }, rect = place, waitMode = 2, waitShip = "Dinghy", onlyActive = boats, onlyActiveChild = 0, arrow = ArrowAt(boats.transform) },
                new Step { text = new TextLang { keyName = "tut_harbour" }, rect = place, waitMode = 1, waitActive = mainMenu,
                    onlyActive = shopMenu, onlyActiveChild = shopBack.GetSiblingIndex(), arrow = ArrowAt(shopBack) },
                new Step { text = new TextLang { keyName = "tut_world" }, rect = place, waitMode = 1, waitActive = worldMenu,
                    onlyActive = mainMenu, onlyActiveChild = world.GetSiblingIndex(), arrow = ArrowAt(world) },
                new Step { text = new TextLang { keyName = "tut_map" }, rect = place, waitMode = 1, waitActive = maps[0].gameObject,
                    onlyActive = buttons.gameObject, onlyActiveChild = 0, arrow = ArrowAt(buttons.GetChild(0)) },
                new Step { text = new TextLang { keyName = "tut_battle" }, rect = place, stopBattle = true },
                new Step { text = new TextLang { keyName = "tut_back" }, rect = place, waitMode = 1, waitDisable = maps[0].gameObject,
                    onlyActive = worldMenu, onlyActiveChild = back.GetSiblingIndex(), arrow = ArrowAt(back) } };
        }

        static void OptionsParts()
        {
            Transform o = optionsMenu.transform;
            B.Label(o, "Title").gameObject.Add<SmartLocalization.Editor.LocalizedText>().localizedKey = "options";
            Toggle music = B.Ui("Music", o).Add<Toggle>();
            music.gameObject.Add<MusicToogle>();
            B.Lang(music.transform, "Label", "music");
            Dropdown res = B.Ui("Resolution", o).Add<Dropdown>();
            res.captionText = B.Label(res.transform, "Label");
            res.onValueChanged.AddPersistentListener(res.gameObject.Add<ScreenResolutionSelect>(), "setRes");
            Toggle windowed = B.Ui("Windowed", o).Add<Toggle>();
            windowed.gameObject.Add<WindowedButton>();
            B.Lang(windowed.transform, "Label", "windowed");
        }

        // The leaderboard and achievements of the sign-in service (achievements from rank 1), and
        // the trophies won, on a shelf in the world.
        static void SocialParts()
        {
            SocialController social = Host.Find("Social").GetComponent<SocialController>();
            B.Btn(mainMenu.transform, "Leaderboard", "leaderboard", social, "ShowLeaderboard2");
            LockedView locked = B.Ui("Achievements", mainMenu.transform).Add<LockedView>();
            locked.rank = 1;
            locked.rankImage = B.Img(locked.transform, "Rank");
            locked.gameObject.Add<BlackWhiteGroup>().mat = new Material((Shader)null) { name = "BlackWhite" };
            B.Btn(locked.transform, "Button", "achievements", social, "ShowAchievements2");
            Transform shelf = B.Go("Trophies", world).transform;
            shelf.localPosition = new Vector3(0, 3, 0);
            for (int i = 0; i < 5; i++)
            {
                SpriteRenderer r = B.Sprite2D(shelf, "Trophy" + i, B.Spr("trophy" + i), new Vector3(i - 2, 0, 0));
                r.enabled = false;
                r.gameObject.Add<Trophy>().i = i;
            }
        }

        // The harbour lights at night, the lighthouse's animation, a party boat's light, a horn at
        // dawn, crickets at night and the sound of the night sea fading in and out.
        static void NightParts(Transform map)
        {
            GameObject lamp = B.Sprite2D(map, "Lamp", B.Spr("lamp"), new Vector3(-3, 1, 0)).gameObject;
            lamp.Add<ShowAtNight>().o = B.Sprite2D(lamp.transform, "Light", B.Spr("lamp_light"), Vector3.zero).gameObject;
            B.Sprite2D(map, "Gulls", B.Spr("gulls"), new Vector3(2, 3, 0)).gameObject.Add<ShowAtNight>().invert = true;
            GameObject house = B.Sprite2D(map, "Lighthouse", B.Spr("lighthouse"), new Vector3(5, 2, 0)).gameObject;
            Animator a = house.Add<Animator>();
            a.AddState("Day", 1, true);
            a.AddState("Night", 2, true);
            PlayAtNight p = house.Add<PlayAtNight>();
            p.dayState = "Day";
            p.nightState = "Night";
            CrazyLight party = B.Sprite2D(map, "PartyBoat", B.Spr("party_boat"), new Vector3(-5, -2, 0)).gameObject.Add<CrazyLight>();
            party.light = B.Sprite2D(party.transform, "Glow", B.Spr("glow"), Vector3.zero);
            party.speed = 3;
            B.Snd(map, "Horn", 3).gameObject.Add<SoundEvent>().time = 6;
            SoundRandom crickets = B.Snd(map, "Crickets", 2).gameObject.Add<SoundRandom>();
            crickets.t0 = 20; crickets.t1 = 4; crickets.minDelay = 5; crickets.maxDelay = 15;
            GameObject sea = B.Snd(map, "NightSea", 30, true).gameObject;
            sea.Add<SoundFade>().speed = 0.5f;
            SoundTimeFade fade = sea.Add<SoundTimeFade>();
            fade.t0 = 19; fade.t1 = 5;
        }
    }
}
