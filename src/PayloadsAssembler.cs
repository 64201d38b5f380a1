using System.Collections.Generic;

/// <summary>
/// Builds the payloads sent with named analytics events.
/// </summary>
public static class PayloadsAssembler
{
    public static Dictionary<string, string> SimplePayload(string key, string value)
    {
        return new Dictionary<string, string> { { key, value } };
    }
}
