// The host's side of the engine: the commands a player's session is made of (time passing,
// clicks, taps and drags on the game view, keys, typing) and the screen shown as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Drives the engine one fixed frame at a time and turns text commands into simulated input.
    /// Start must run first, since it loads the first scene and sets the save directory.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Each frame advances 1/30 s, so Wait(1) runs about 30 frames.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        /// <summary>
        /// Keeps scenes from being added twice when Start is called again, for example with another
        /// save directory.
        /// </summary>
        static bool registered;

        public static void Start(string saveDir)
        {
            // The save directory replaces persistentDataPath. The PlayerPrefs reload and the
            // server file both use it, so each directory holds separate saved state.
            Application.persistentDataPath = Path.GetFullPath(saveDir);
            Directory.CreateDirectory(Application.persistentDataPath);
            PlayerPrefs.Reload();
            GameServer.Server.file = Path.Combine(Application.persistentDataPath, "server.dat");
            if (!registered)
            {
                Engine.AddScene("Start", Scenes.BuildStart);
                Engine.AddScene("Game", Scenes.BuildGame);
                registered = true;
            }
            // Scene 0 is "Start", the first scene added.
            Engine.LoadSceneNow(0);
        }

        public static void Quit() { Engine.Quit(); }

        public static void Frames(int n)
        {
            // Stops early once quit is requested. Input.EndFrame after each frame closes that
            // frame's input.
            for (int i = 0; i < n && !Application.quitRequested; i++)
            {
                Engine.Frame(FrameTime);
                Input.EndFrame();
            }
        }

        /// <summary>
        /// Rounds up to whole frames: 0.05 s is 1.5 frames and becomes 2; 0 s runs none.
        /// </summary>
        public static void Wait(float seconds) { Frames(Mathf.CeilToInt(seconds / FrameTime)); }

        // The object at a path of names from a root ("Canvas/HUD/Money"); an active one first.
        // "name#n" is the n-th (from 1) of the siblings of that name.
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            IEnumerable<Transform> level = Array.ConvertAll(Engine.Roots(), g => g.transform);
            GameObject found = null;
            foreach (string part in names)
            {
                string[] w = part.Split('#');
                // With "#n", n counts down at each sibling of that name, and the match where it
                // reaches 0 is taken. "#0" therefore never matches and returns null, and a
                // non-number throws FormatException.
                int n = w.Length > 1 ? int.Parse(w[1]) : 0;
                found = null;
                foreach (Transform t in level)
                    if (t.gameObject.name == w[0] && (w.Length > 1 ? --n == 0 : found == null || (!found.activeInHierarchy && t.gameObject.activeInHierarchy))) found = t.gameObject;
                if (found == null) return null;
                // The next name is matched only among the found object's direct children.
                level = Children(found.transform);
            }
            return found;
        }

        static List<Transform> Children(Transform t)
        {
            List<Transform> list = new List<Transform>();
            // The children are copied into a list so they can be walked as a level.
            for (int i = 0; i < t.childCount; i++) list.Add(t.GetChild(i));
            return list;
        }

        public static string PathOf(GameObject g)
        {
            string path = g.name;
            // PathOf reverses Find only when sibling names are unique, since it never writes "#n".
            for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
            return path;
        }

        // A player's click: the pointer-click handlers of the object (a Button only while interactable).
        public static void Click(string path)
        {
            GameObject g = Find(path);
            // Inactive objects are refused, as a player could not click them.
            if (g == null || !g.activeInHierarchy) throw new ArgumentException("no active object " + path);
            IPointerClickHandler[] handlers = g.GetComponents<IPointerClickHandler>();
            if (handlers.Length == 0) throw new ArgumentException(path + " takes no clicks");
            // Only handlers on the object itself are called, not on its parents, and each gets a
            // fresh event with no position.
            foreach (IPointerClickHandler h in handlers) h.OnPointerClick(new PointerEventData());
            Frames(1);
        }

        // The game view's pointer handler: the last active one that also takes drags (the map and
        // boat views' Manager or SimpleManager). As the engine's event system does, a pointer goes
        // to the screen over the view first: while a dialog's screen is shown, the view gets none.
        static MonoBehaviour View()
        {
            // Any shown screen of any dialog (a dialog child with an Image) blocks the view.
            foreach (Transform d in Children(Scenes.dialogs))
                foreach (Transform s in Children(d))
                    if (s.gameObject.activeInHierarchy && s.GetComponent<Image>() != null) return null;
            MonoBehaviour view = null;
            foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
                if (b is IDragHandler && b.isActiveAndEnabled) view = b;
            return view;
        }

        static Vector2 Screen(Vector2 world) { return Camera.main.WorldToScreenPoint(world); }

        public static void Tap(float x, float y)
        {
            MonoBehaviour view = View();
            // If a dialog blocks the view, the tap is dropped and only a frame passes.
            if (view is IPointerClickHandler h) h.OnPointerClick(new PointerEventData { position = Screen(new Vector2(x, y)) });
            Frames(1);
        }

        // The mouse wheel over a world point: zoom in (d > 0) or out.
        public static void Scroll(float x, float y, float d)
        {
            // Like Tap, this does nothing while the view is blocked.
            if (View() is IScrollHandler h) h.OnScroll(new PointerEventData { position = Screen(new Vector2(x, y)), scrollDelta = new Vector2(0, d) });
            Frames(1);
        }

        public static void Drag(float x1, float y1, float x2, float y2)
        {
            MonoBehaviour view = View();
            // Positions are world points turned into screen points by the main camera.
            Vector2 from = Screen(new Vector2(x1, y1)), to = Screen(new Vector2(x2, y2));
            PointerEventData data = new PointerEventData { position = from, pressPosition = from };
            (view as IBeginDragHandler)?.OnBeginDrag(data);
            Frames(1);
            const int steps = 5;
            // The drag moves in five equal steps, each delta measured from the previous position.
            // A 100 px drag gives five deltas of 20 px. With begin and end, a drag takes seven
            // frames.
            for (int i = 1; i <= steps; i++)
            {
                Vector2 p = Vector2.Lerp(from, to, i / (float)steps);
                data.delta = p - data.position;
                data.position = p;
                (view as IDragHandler)?.OnDrag(data);
                Frames(1);
            }
            (view as IEndDragHandler)?.OnEndDrag(data);
            Frames(1);
        }

        public static void Key(string name)
        {
            Input.PressButton(name);
            Frames(1);
        }

        public static void Type(string path, string text)
        {
            GameObject g = Find(path);
            if (g == null || g.GetComponent<InputField>() == null) throw new ArgumentException("no input field " + path);
            // The text is set directly, with no frame run afterward.
            g.GetComponent<InputField>().text = text;
        }

        // The screen as text: each active object under the path (all roots without one) with its
        // text, its image's sprite, a toggle's state and a control that can't be used.
        public static string Show(string path = null)
        {
            StringBuilder s = new StringBuilder();
            if (path == null) foreach (GameObject g in Engine.Roots()) Show(g, 0, s);
            else
            {
                GameObject g = Find(path);
                if (g == null) throw new ArgumentException("no object " + path);
                Show(g, 0, s);
            }
            return s.ToString();
        }

        static void Show(GameObject g, int depth, StringBuilder s)
        {
            // An inactive object hides its whole subtree.
            if (!g.activeInHierarchy) return;
            s.Append(' ', depth * 2).Append(g.name);
            Text text = g.GetComponent<Text>();
            if (text != null && text.enabled) s.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            Image image = g.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite != null) s.Append(" [").Append(image.sprite.name).Append(']');
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled && sprite.sprite != null) s.Append(" <").Append(sprite.sprite.name).Append('>');
            Collider2D hit = g.GetComponent<Collider2D>();
            // Collider objects show their world position to two decimals in invariant culture, so
            // 1.234 is shown as 1.23.
            if (hit != null && hit.enabled) s.Append(string.Format(CultureInfo.InvariantCulture, " @{0:0.##} {1:0.##}", g.transform.position.x, g.transform.position.y));
            Toggle toggle = g.GetComponent<Toggle>();
            if (toggle != null) s.Append(toggle.isOn ? " (on)" : " (off)");
            InputField input = g.GetComponent<InputField>();
            if (input != null) s.Append(" {").Append(input.text).Append('}');
            Selectable control = g.GetComponent<Selectable>();
            if (control != null && !control.interactable) s.Append(" (locked)");
            s.Append('\n');
            for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, depth + 1, s);
        }

        // One command line; returns an error text, or null.
        public static string Run(string line, TextWriter output)
        {
            // Splits the line into the command and everything after the first space. rest is null
            // when there is nothing after it.
            string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with "#" do nothing.
            if (w.Length == 0 || w[0].StartsWith("#")) return null;
            string rest = w.Length > 1 ? w[1] : null;
            try
            {
                switch (w[0])
                {
                    case "frames": Frames(int.Parse(rest)); break;
                    case "wait": Wait(Num(rest)); break;
                    case "click": Click(rest); break;
                    case "tap": { float[] p = Nums(rest, 2); Tap(p[0], p[1]); break; }
                    case "drag": { float[] p = Nums(rest, 4); Drag(p[0], p[1], p[2], p[3]); break; }
                    case "scroll": { float[] p = Nums(rest, 3); Scroll(p[0], p[1], p[2]); break; }
                    case "key": Key(rest); break;
                    // The first word is the path and the rest, spaces included, is the text, which
                    // may be empty. A missing rest throws NullReferenceException, which is
                    // returned as an error.
                    case "type": { string[] a = rest.Split(new[] { ' ' }, 2); Type(a[0], a.Length > 1 ? a[1] : ""); break; }
                    case "show": output.Write(Show(rest)); break;
                    default: return "unknown command " + w[0];
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException || e is IndexOutOfRangeException)
            {
                return e.Message;
            }
            return null;
        }

        /// <summary>
        /// Invariant culture makes "0.5" parse the same in any locale.
        /// </summary>
        static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static float[] Nums(string s, int n)
        {
            string[] parts = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Exactly n numbers are required, so "tap 1" or "tap 1 2 3" is an error.
            if (parts.Length != n) throw new FormatException("expected " + n + " numbers");
            return Array.ConvertAll(parts, Num);
        }
    }
}
