// Stands in for the Unity engine: a coroutine wait until after the next physics step.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
