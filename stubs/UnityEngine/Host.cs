// Stand-in for the Unity engine (not Unity's code): scene loading, and the host's side (what Unity's
// player does): step frames, register what each scene holds, click a GUI button, clear everything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every line the game logged.
        /// </summary>
        public static readonly List<string> log = new List<string>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string click;

        /// <summary>
        /// Registers what a scene holds: build makes its objects and sets their fields, and they wake
        /// once it returns. Scenes nobody registered load empty.
        /// </summary>
        public static void Scene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Steps frames of 1/16 s until seconds have passed; at least one.
        /// </summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            do
                Frame(1f / 16);
            while (Time.time < end);
        }

        /// <summary>
        /// Steps one frame in which the GUI button with this label is pressed.
        /// </summary>
        public static void Click(string label)
        {
            click = label;
            Run(0);
            click = null;
        }

        public static void Reset()
        {
            foreach (var go in GameObject.all.ToList())
                go.Remove();
            Object.timedDestroys.Clear();
            scenes.Clear();
            log.Clear();
            PlayerPrefs.values.Clear();
            SceneManager.pending = null;
            GameObject.building = null;
            Application.loadedLevelName = null;
            Time.time = 0;
        }

        static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var b in Live())
                if (!b.started && Active(b))
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (var b in Live())
                if (b.started && Active(b))
                    b.Send("FixedUpdate");
            foreach (var b in Live())
                if (b.started && Active(b))
                    b.Send("Update");
            foreach (var b in Live())
                if (Active(b))
                    b.Resume();
            foreach (var b in Live())
                if (b.started && Active(b))
                    b.Send("OnGUI");
            Object.DestroyDue();
            SceneManager.LoadPending();
        }

        internal static List<MonoBehaviour> Live() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Active(MonoBehaviour b) => b && b.gameObject.activeInHierarchy;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "persistentData")).FullName;

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending;

        /// <summary>
        /// Takes effect at the end of the frame: what the old scene held is destroyed, but for
        /// DontDestroyOnLoad objects; the new scene's objects wake; then OnLevelWasLoaded runs.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            string scene = pending;
            pending = null;
            foreach (var go in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList())
                go.Remove();
            Application.loadedLevelName = scene;
            GameObject.building = new List<GameObject>();
            if (Host.scenes.TryGetValue(scene, out Action build))
                build();
            List<GameObject> built = GameObject.building;
            GameObject.building = null;
            foreach (var go in built)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken && go.activeInHierarchy)
                        b.Wake();
            foreach (var b in Host.Live())
                if (b && b.gameObject.activeInHierarchy)
                    b.Send("OnLevelWasLoaded");
        }
    }
}
