// Stands in for the Unity engine: a camera holding its settings; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject g in Engine.objects)
                {
                    if (!g.activeInHierarchy) continue;
                    foreach (Component c in g.comps)
                    {
                        Camera cam = c as Camera;
                        if (cam == null || !cam.on) continue;
                        if (g.tag == "MainCamera") return cam;
                        // When no enabled camera is tagged MainCamera, this falls back to the
                        // first enabled camera found, where Unity gives null.
                        if (first == null) first = cam;
                    }
                }
                return first;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }
}
