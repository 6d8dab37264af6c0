/*
 * Opens the Facebook feed dialog in the browser through a plain URL, sharing a name built from the
 * score field along with a fixed caption, description, link and picture.
 */
using UnityEngine;
public class FBShareNonSDK : MonoBehaviour
{
    public int score;
    public string AppID = "YOUR_FACEBOOK_APP_ID";
    public string Link = "https://muktijuddho71.example";
    public string Picture = "http://images.example/logo.png";
    string Name = "My New Score is ";
    string ScoreName;
    public string Caption = "Jordan Reyes won't be able of a Love Marriage!!! Will you bate on this???";
    public string Description = "Enjoy fun, free games! Bate your friens!!!";

    public void ShareScoreOnFB()
    {
        // ScoreName is null until SetScore first runs, and ReplaceSpace would throw on it, so
        // SetScore has to come before the URL is built.
        SetScore();
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" +
                            AppID +
                            "&link=" + Link +
                            "&picture=" + WWW.EscapeURL(Picture) +
                            "&name=" + ReplaceSpace(ScoreName) +
                            "&caption=" + ReplaceSpace(Caption) +
                            "&description=" + ReplaceSpace(Description) +
                            "&redirect_uri=https://facebook.com/");

    }

    string ReplaceSpace(string val)
    {
        return val.Replace(" ", "%20");
    }

    /// <summary>
    /// Sets the shared name: Name followed by the score, afresh on each share.
    /// </summary>
    void SetScore()
    {
        // E.g. score 42 gives "My New Score is 42", sent as My%20New%20Score%20is%2042.
        ScoreName = Name + score;
    }

    void Start()
    {
    }
}
