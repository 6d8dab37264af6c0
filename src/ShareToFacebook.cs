using UnityEngine;


public class ShareToFacebook : MonoBehaviour {

    public int gamerScore;
    public string FB_AppID = "YOUR_FACEBOOK_APP_ID"; //Your Facebook App Id
    public string FB_URL = "http://www.facebook.com/dialog/feed";
    public string Link= "https://play.google.com/store/apps/details?id=com.EvdaFen.MailRunner"; //URL for your Google app
    public string Picture = "http://imageshack.us/scaled/landing/843/gh4o.png"; //Logo for game
    public string Name ="Mail Runner: My New Score "; //Name of the game
    public string Caption = "Can you beat it?"; //Caption
    public string Description = "Enjoy fun, free games! Challenge yourself or share with friends. Fun and easy-to-use game."; //Description of the game
   
  

    // Use this for initialization
    void Start () {
 

    }


    /// <summary>
    /// Updates the score based on gamer's score in game
    /// </summary>
    /// <param name="score">gamer's current score</param>
    public void setScore(int score)
    {
        gamerScore = score;
    }

    void ShareScoreToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter)
    {
        // Name, caption and description pass through ReplaceSpace; link and picture are inserted
        // as they are. The score is appended straight after the name, so a score of 120 ends it
        // with 120.
        Application.OpenURL(  "https://www.facebook.com/dialog/feed?app_id=" + FB_AppID + "&link=" + Link + "&picture=" + Picture  + "&name=" + ReplaceSpace(Name) + gamerScore + "&caption=" + ReplaceSpace(Caption) + "&description=" + ReplaceSpace(Description) + "&redirect_uri=https://facebook.com/");
    }

    /// <summary>
    /// Helper for replacing spaces with hex
    /// </summary>
    private string ReplaceSpace(string val)
    {
        // %20 is the URL percent-encoding of a space.
        return val.Replace(" ", "%20");
    }
   
}
