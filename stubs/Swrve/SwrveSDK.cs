// Stands in for the Swrve analytics SDK (SwrveSDK). Nothing leaves the machine: every call is
// logged and kept, one line a call, in Sent.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class SwrveSDK
{
    public static readonly List<string> Sent = new List<string>();

    public void NamedEvent(string name, Dictionary<string, string> payload = null)
    {
        string line = name;
        if (payload != null && payload.Count > 0)
            line += " {" + string.Join(", ", payload.Select(p => p.Key + "=" + p.Value)) + "}";
        Record("event " + line);
    }

    public void CurrencyGiven(string givenCurrency, double amount)
    {
        Record("currency_given " + givenCurrency + " " + amount.ToString(CultureInfo.InvariantCulture));
    }

    public void IapGooglePlay(string productId_, double price_, string currency_, string json_, string signature_)
    {
        Record("iap " + productId_ + " " + price_.ToString(CultureInfo.InvariantCulture) + " " + currency_);
    }

    private static void Record(string line)
    {
        Sent.Add(line);
        Debug.Log("Swrve: " + line);
    }
}
