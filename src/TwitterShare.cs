using UnityEngine;

public class TwitterShare : MenuButton {

    public override void OnTouch(){
       string str = "Hey I`ve just play Fast Outlaw and it was awesome. You should try it!!!";
        string URL = WWW.EscapeURL(str);
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + URL);
    }

}
