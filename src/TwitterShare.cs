/*
 * On touch, opens Twitter's web tweet intent with a fixed message, URL-escaped for the query
 * string.
 */
using UnityEngine;

public class TwitterShare : MenuButton {

    public override void OnTouch(){
       string tweet = "Hey I`ve just play Fast Outlaw and it was awesome. You should try it!!!";
        string escapedTweet = WWW.EscapeURL(tweet);
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + escapedTweet);
    }

}
