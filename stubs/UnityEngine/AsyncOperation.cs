// Stands in for the Unity engine: a scene load in progress, yieldable until done.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int level;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }

        internal AsyncOperation(int level)
        {
            this.level = level;
            allowSceneActivation = true;
        }
    }
}
