// The start: a console host that does the engine's part. It registers the Start and Game scenes,
// loads scene 0 and runs the frame loop, reading commands one a line from the file named as its
// argument or from standard input; at their end it quits as the engine does (saving).
// Saved data go to the folder of the option --save DIR, else of GAME_SAVE_DIR, else ./save.
using System;
using System.IO;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "save";
            string file = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
                else file = args[i];
            }
            Host.Start(save);
            using (TextReader input = file == null ? Console.In : File.OpenText(file))
            {
                string line;
                while (!UnityEngine.Application.quitRequested && (line = input.ReadLine()) != null)
                {
                    string error = Host.Run(line, Console.Out);
                    if (error != null) Console.WriteLine("! " + error);
                }
            }
            Host.Quit();
            return 0;
        }
    }
}
