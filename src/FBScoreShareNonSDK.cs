/*
 * Opens the Facebook feed dialog in the browser through a plain URL, sharing a name followed by
 * the rounded run distance, plus a fixed caption, description, link and picture.
 */
using UnityEngine;
public class FBScoreShareNonSDK : MonoBehaviour
{
    public string AppID = "YOUR_FACEBOOK_APP_ID";
    public string Link = "http://mailrunner.example";
    public string Picture = "http://mailrunner.example/gamebanner.jpg";
    string Name = "Can You Beat Me??? My New Score is ";
    public string Caption = "Enjoy fun, free games!!!";
    public string Description = "This game will let you feel the thrill and struggles of runner's running through obstacles.";

    public void ShareScoreOnFB()
    {
        // The distance is appended after ReplaceSpace, so it follows Name's encoded trailing
        // space; e.g. 123.6 ends the name with %20124.
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" +
                            AppID +
                            "&link=" + Link +
                            "&picture=" + WWW.EscapeURL(Picture) +
                            "&name=" + ReplaceSpace(Name) + Mathf.Round(GameController.instance.distance) +
                            "&caption=" + ReplaceSpace(Caption) +
                            "&description=" + ReplaceSpace(Description) +
                            "&redirect_uri=https://facebook.com/");

    }

    string ReplaceSpace(string val)
    {
        return val.Replace(" ", "%20");
    }
}
