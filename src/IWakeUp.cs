/// <summary>
/// Parts of the level that the run wakes at its start and puts to sleep at its end.
/// </summary>
public interface IWakeUp
{
    void WakeUp();
    void Sleep();
}
