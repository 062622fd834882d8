// Stand-in for the Unity engine (not rebuilt): loads text files from Resources/ next to the program; other assets are blank placeholders.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } as T : null;
            }
            var g = new GameObject(path);
            g.SetActive(false);
            g.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
            return g as T;
        }
    }
}
