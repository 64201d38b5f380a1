// Stands in for the Swrve analytics SDK's list of what a purchase gives (IapRewards).
using System.Collections.Generic;

public class IapRewards
{
    private readonly Dictionary<string, long> items = new Dictionary<string, long>();

    public void AddItem(string resourceName, long quantity)
    {
        items[resourceName] = quantity;
    }
}
