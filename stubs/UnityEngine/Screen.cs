// Stand-in for the game engine (our own code, written from what src/ calls): Screen. It starts at
// 1280x720, 60 Hz, full screen; SetResolution applies at once and, as the engine's players do, is
// kept in the saved preferences for the next run. The offered resolutions are a short list, all at
// 60 Hz but one.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        static int refresh { get { return PlayerPrefs.GetInt("Screenmanager Refresh Rate", 60); } }

        public static int width { get { return PlayerPrefs.GetInt("Screenmanager Resolution Width", 1280); } }
        public static int height { get { return PlayerPrefs.GetInt("Screenmanager Resolution Height", 720); } }
        public static bool fullScreen
        {
            get { return PlayerPrefs.GetInt("Screenmanager Fullscreen mode", 1) == 1; }
            set { PlayerPrefs.SetInt("Screenmanager Fullscreen mode", value ? 1 : 0); }
        }

        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = refresh }; } }

        public static Resolution[] resolutions
        {
            get
            {
                return new[]
                {
                    new Resolution { width = 800, height = 600, refreshRate = 60 },
                    new Resolution { width = 1024, height = 768, refreshRate = 60 },
                    new Resolution { width = 1280, height = 720, refreshRate = 60 },
                    new Resolution { width = 1920, height = 1080, refreshRate = 60 },
                    new Resolution { width = 1920, height = 1080, refreshRate = 144 },
                };
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            PlayerPrefs.SetInt("Screenmanager Resolution Width", width);
            PlayerPrefs.SetInt("Screenmanager Resolution Height", height);
            fullScreen = fullscreen;
            PlayerPrefs.SetInt("Screenmanager Refresh Rate", preferredRefreshRate);
        }
    }
}
