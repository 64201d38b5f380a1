// Stands in for the Unity engine: the host's side, which fills the build list and drives the frames.
using System;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        public static bool QuitRequested { get { return Engine.quit; } }

        public static void Reset() { Engine.Reset(); }

        public static void AddScene(string name, Action build) { Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, build)); }

        public static void Start() { Engine.LoadScene(0, false); }

        public static void Step() { Engine.Step(); }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Ceiling(seconds * 60f - 1e-3); frames > 0; frames--) Engine.Step();
        }

        // Runs one frame in which the object gets the touch messages before Update.
        public static bool Touch(string objectName)
        {
            GameObject g = GameObject.Find(objectName);
            if (g == null) return false;
            Engine.touched = g;
            Engine.Step();
            return true;
        }

        // Runs three frames: touch Began at the centre, Moved 30% of the screen that way, Ended.
        public static void Swipe(string direction)
        {
            int i = Array.IndexOf(new[] { "left", "right", "down", "up" }, direction);
            if (i < 0) throw new ArgumentException("swipe left|right|up|down, not " + direction);
            Vector2 centre = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
            Vector2 end = centre + new Vector2(i < 2 ? (i * 2 - 1) * 0.3f * UnityEngine.Screen.width : 0f, i < 2 ? 0f : (i * 2 - 5) * 0.3f * UnityEngine.Screen.height);
            foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
            {
                Touch t = new Touch();
                t.phase = phase;
                t.position = phase == TouchPhase.Began ? centre : end;
                Input.Push(t);
            }
            for (i = 0; i < 3; i++) Engine.Step();
        }

        public static void Key(KeyCode key) { Input.Press(key); }

        // The app going to the background (true) and coming back (false): OnApplicationPause to the scene's behaviours.
        public static void Pause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }

        // One line an active object: its path, world position and any TextMesh text.
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy) continue;
                string path = g.name;
                for (Transform p = g.transform.parentT; p != null; p = p.parentT) path = p.go.name + "/" + path;
                Vector3 v = g.transform.position;
                sb.Append(path).Append(string.Format(CultureInfo.InvariantCulture, " ({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z));
                TextMesh text = g.GetComponent<TextMesh>();
                if (text != null) sb.Append(" \"").Append(text.text).Append('"');
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }
}
