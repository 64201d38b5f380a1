// Stands in for the Unity engine: scene loading, quitting, links and screenshots.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// This is always true here, while Unity gives false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }

        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        public static void LoadLevel(string name)
        {
            int index = Engine.SceneIndex(name);
            if (index >= 0) Engine.pendingLevel = index;
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation(index);
            if (index < 0 || index >= Engine.scenes.Count)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
                op.isDone = true;
                return op;
            }
            Engine.loading = op;
            return op;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }

        /// <summary>
        /// This only logs, where Unity opens the address in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        // A blank 1x1 PNG stands for the captured frame.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, new byte[] {
                137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0, 31, 21, 196, 137,
                0, 0, 0, 11, 73, 68, 65, 84, 120, 156, 99, 96, 0, 2, 0, 0, 5, 0, 1, 122, 94, 171, 63,
                0, 0, 0, 0, 73, 69, 78, 68, 174, 66, 96, 130 });
        }
    }
}
