// Stands in for the Swrve analytics SDK's scene component (SwrveComponent.Instance.SDK).
public class SwrveComponent
{
    public static readonly SwrveComponent Instance = new SwrveComponent();

    public readonly SwrveSDK SDK = new SwrveSDK();
}
