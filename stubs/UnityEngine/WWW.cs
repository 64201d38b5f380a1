// Stands in for the Unity engine: the web helper, only its URL escaping.
using System.Net;

namespace UnityEngine
{
    public class WWW
    {
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }
}
