// Helpers to make the scenes' objects in code, as the engine's editor would: objects, UI elements
// wired to their handlers, blank placeholder sprites, sounds and animation states.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class B
    {
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        public static GameObject Go(string name, Transform parent = null, bool active = true)
        {
            GameObject g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            if (!active) g.SetActive(false);
            return g;
        }

        public static GameObject Ui(string name, Transform parent, bool active = true)
        {
            GameObject g = Go(name, parent, active);
            g.AddComponent<RectTransform>();
            return g;
        }

        public static Transform Child(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.name == name) return t.GetChild(i);
            return null;
        }

        public static T Add<T>(this GameObject g) where T : Component { return g.AddComponent<T>(); }

        public static Text Label(Transform parent, string name, string text = "")
        {
            Text t = Ui(name, parent).Add<Text>();
            t.text = text;
            return t;
        }

        // A text from the language file, as the scene's TextLangUI labels show it.
        public static Text Lang(Transform parent, string name, string key)
        {
            Text t = Label(parent, name);
            t.gameObject.Add<TextLangUI>().keyName = key;
            return t;
        }

        public static Image Img(Transform parent, string name, Sprite sprite = null)
        {
            Image i = Ui(name, parent).Add<Image>();
            i.sprite = sprite;
            return i;
        }

        // A button with a label from the language file; its click calls target.method (with arg).
        public static Button Btn(Transform parent, string name, string key, Object target, string method, object arg = null)
        {
            Button b = Img(parent, name, Spr("button")).gameObject.Add<Button>();
            if (key != null) Lang(b.transform, "Label", key);
            if (target != null)
            {
                if (arg == null) b.onClick.AddPersistentListener(target, method);
                else b.onClick.AddPersistentListener(target, method, arg);
            }
            return b;
        }

        // A blank placeholder sprite of that name (art is not part of the scripts).
        public static Sprite Spr(string name, int width = 64, int height = 64, float pixelsPerUnit = 100)
        {
            string key = name + "/" + width + "x" + height;
            if (!sprites.TryGetValue(key, out Sprite s))
            {
                s = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), pixelsPerUnit);
                s.name = name;
                sprites[key] = s;
            }
            return s;
        }

        public static AudioSource Snd(Transform parent, string name, float length = 1, bool loop = false)
        {
            AudioSource a = Go(name, parent).Add<AudioSource>();
            a.length = length;
            a.loop = loop;
            return a;
        }

        // A sprite in the world (a SpriteRenderer on a child object).
        public static SpriteRenderer Sprite2D(Transform parent, string name, Sprite sprite, Vector3 position)
        {
            SpriteRenderer r = Go(name, parent).Add<SpriteRenderer>();
            r.sprite = sprite;
            r.transform.localPosition = position;
            return r;
        }
    }
}
