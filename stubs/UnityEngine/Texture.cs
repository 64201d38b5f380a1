// Stands in for the Unity engine: an image's size; no pixels are kept.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
