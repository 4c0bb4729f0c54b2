// The scenes the engine would load from its files, made in code: scene 0 "Start" (StartGame and
// LoadingScene) and scene 1 "Game" with the game's objects, wired as the editor would wire them,
// and a small catalogue of our own (Catalogue.cs). The parts of the Game scene are made in this
// order, which is the order in which the engine wakes and starts them: the data and services
// (whose Start loads the catalogues before the boat is chosen), Globals, the tutorial, the
// cameras, the canvas (HUD, menus, dialogs), the world (maps), then the jobs' parts.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        public static void BuildStart()
        {
            B.Go("StartGame").Add<StartGame>();
            LoadingScene loading = B.Go("Loading").Add<LoadingScene>();
            loading.loadScreen = B.Ui("LoadScreen", loading.transform).gameObject;
            loading.loadBar = B.Img(loading.loadScreen.transform, "Bar").gameObject;
        }

        // Objects that the scene's code reaches by reference; set while the scene is made.
        public static GameObject assets;
        public static Transform data, canvas, hud, menus, dialogs, world;
        public static Globals globals;
        public static Manager manager;

        public static void BuildGame()
        {
            assets = B.Go("Assets", null, false);
            Data();
            Core();
            Tutorial();
            Catalogue();
            Cameras();
            Ui();
            View();
            World();
            FishingParts();
            BoatParts();
            NpcParts();
            ShopParts();
            ProgressParts();
            OnlineParts();
            Wire();
        }

        // The parts of the jobs, each made in its own file when there.
        static partial void FishingParts();
        static partial void BoatParts();
        static partial void NpcParts();
        static partial void ShopParts();
        static partial void ProgressParts();
        static partial void OnlineParts();

        static void Core()
        {
            globals = B.Go("Globals").Add<Globals>();
            B.Go("Maps", globals.transform).Add<Maps>();
            Ships ships = B.Go("Ships", globals.transform).Add<Ships>();
            B.Go("Rods", globals.transform).Add<Rods>();
            B.Go("NPCS", globals.transform).Add<NPCS>();
        }

        // The data and services the other objects reach through their static instances.
        static void Data()
        {
            data = B.Go("Data").transform;
            GameObject d = data.gameObject;
            d.Add<Values>();
            d.Add<DataProcess>();
            d.Add<ItemsAttrs>();
            d.Add<FishsAttrs>();
            d.Add<ShipsAttrs>();
            d.Add<MapsPersistenceManager>();
            d.Add<Bosses>();
            d.Add<TimeSystem>().speed = 0.02f;
            d.Add<StockManager>();
            d.Add<VoteManager>();
            d.Add<MyMap>();
            d.Add<EditableLayers>();
            d.Add<Options>();
            d.Add<ImageRequestManager>();
            GameObject services = B.Go("Services");
            B.Go("Social").Add<SocialController>();
            services.Add<AdsManager>();
            services.Add<ShopController>();
            services.Add<MultiplayerSocial>();
            services.Add<MultiplayerBattleManager>();
            Sounds sounds = B.Go("Sounds").Add<Sounds>();
            sounds.musicMixer = new UnityEngine.Audio.AudioMixer();
            sounds.Button = B.Snd(sounds.transform, "Button", 0.2f);
            sounds.BuySellSucess = B.Snd(sounds.transform, "BuySellSucess", 0.5f);
            sounds.BuySellFailed = B.Snd(sounds.transform, "BuySellFailed", 0.5f);
            Musics musics = sounds.gameObject.Add<Musics>();
            musics.dayMusic = B.Snd(sounds.transform, "DayMusic", 60, true);
            musics.nightMusic = B.Snd(sounds.transform, "NightMusic", 60, true);
            musics.mainMusic = B.Snd(sounds.transform, "MainMusic", 60, true);
        }

        static void Cameras()
        {
            GameObject main = B.Go("Main Camera");
            main.transform.position = new Vector3(0, 0, -10);
            Camera cam = main.Add<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 5;
            MainCamera mc = main.Add<MainCamera>();
            mc.sensitivity = 0.01f;
            mc.dragSmooth = 2;
            mc.moveSmooth = 5;
            MeshRenderer area = B.Go("VisibleArea", main.transform).Add<MeshRenderer>();
            area.transform.localPosition = new Vector3(0, 0, 10);
            area.size = new Vector3(14, 8, 0);
            mc.visibleArea = area;
            Sun sun = main.Add<Sun>();
            sun.colors = new Gradient();
            sun.colors.colorKeys = new[] {
                new GradientColorKey(new Color(0.2f, 0.2f, 0.45f), 0f), new GradientColorKey(new Color(1f, 0.8f, 0.6f), 0.25f),
                new GradientColorKey(Color.white, 0.5f), new GradientColorKey(new Color(1f, 0.6f, 0.4f), 0.8f),
                new GradientColorKey(new Color(0.2f, 0.2f, 0.45f), 1f) };
            sun.waterColor = new Color(0.1f, 0.4f, 0.8f);
            GameObject bake = B.Go("BakeCamera");
            bake.Add<Camera>().enabled = false;
            bake.Add<BakeShip>();
        }

        // The tutorial right after Globals: its Awake starts an unfinished tutorial from a clean save
        // before anything reads the save (Corrections reads it in its Awake, made last in Wire).
        static TutorialManager tutorial;
        static void Tutorial()
        {
            GameObject root = B.Ui("Tutorial", null);
            tutorial = root.Add<TutorialManager>();
            tutorial.screen = B.Img(root.transform, "Screen", B.Spr("panel")).gameObject;
            tutorial.text = B.Label(tutorial.screen.transform, "Text");
            tutorial.nextButton = B.Btn(tutorial.screen.transform, "Next", "next", tutorial, "nextStep").gameObject;
            tutorial.background = B.Img(root.transform, "Background", B.Spr("shade")).gameObject;
            tutorial.screen.SetActive(false);
            tutorial.nextButton.SetActive(false);
            tutorial.background.SetActive(false);
            tutorial.delay = 1;
            tutorial.arrowDelay = 2;
            tutorial.steps = new Step[0];
        }

        // Cross references between parts made in different places.
        static void Wire()
        {
            B.Go("Corrections").Add<Corrections>();
            tutorial.manager = manager;
        }
    }
}
