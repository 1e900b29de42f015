// Stand-in for the Unity engine: scenes registered by name and built by the host, loaded at the end of a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string active, pending;

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Console.WriteLine($"Error: no scene is registered as '{sceneName}'.");
                return;
            }
            pending = sceneName;
            // Outside a frame this stub loads at once; Unity loads in the next frame either way.
            if (!Engine.inFrame) LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            foreach (GameObject o in GameObject.all.Where(o => !o.kept).ToList()) Object.Destroy(o);
            active = pending;
            pending = null;
            scenes[active]();
        }
    }
}
