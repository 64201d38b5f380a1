// Stands in for the MAT (Mobile App Tracking) SDK (MATBinding). Nothing leaves the machine: each
// measured action is logged and kept, one line a call, in Sent.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class MATBinding
{
    public static readonly List<string> Sent = new List<string>();

    public static void MeasureActionWithEventItems(string eventName, MATItem[] eventItems, int eventItemCount, string refId, double revenue, string currency, int transactionState, string receipt, string receiptSignature)
    {
        string items = string.Join(";", eventItems.Take(eventItemCount).Select(i => i.attribute1 + "," + i.attribute2 + "," + i.attribute3 + "," + i.attribute4));
        string line = eventName + " " + refId + " " + revenue.ToString(CultureInfo.InvariantCulture) + " " + currency + " [" + items + "]";
        Sent.Add(line);
        Debug.Log("MAT: " + line);
    }
}
