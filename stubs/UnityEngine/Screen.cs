// Stand-in for the game engine (our own code, written from what src/ calls): Screen. It starts at
// 1280x720, 60 Hz, full screen; SetResolution applies at once. The offered resolutions are a short
// list, all at 60 Hz but one.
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
        static int refresh = 60;

        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; } = true;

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
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            refresh = preferredRefreshRate;
        }
    }
}
