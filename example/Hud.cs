// The jungle scene's canvas: the HUD, the screen buttons, the panels and dialogs that GameController finds
// by name, and the prefabs it instantiates.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildHud(GameObject canvas, GameController controller)
    {
        GameObject hud = Ui("HUD", canvas);
        Ui("Indicator", hud, true, typeof(Image));
        Label("MileStoneText", hud);
        Label("MangoText", hud);
        Label("BananaText", hud);
        Ui("Timer", hud, true, typeof(Text), typeof(Animator));
        Label("PauseButton", hud, "[Pause]");
        Set(controller, "Dark", Ui("Dark", hud, true, typeof(Image)).GetComponent<Image>());
        Ui("FogImage", hud, true, typeof(Image));
        Ui("EarnAchievment", hud);
        GameObject buttons = Ui("ScreenButtons", canvas);
        Label("Buttons", buttons, "[<] [>] [Jump] [Attack] [Block] [Slide] [Stop]");
        Set(controller, "ScreenButtons", buttons);

        GameObject pause = Ui("PausePanel", canvas);
        Label("PauseTitle", pause, "Paused");
        Label("PauseDistance", pause);
        Label("PauseMango", pause);
        Label("PauseBanana", pause);
        Label("BuyFuel", pause, "Buy 30 s of fuel: 50 mangoes, 50 bananas");
        Label("BuyHealthOffer", pause, "Buy 4 health: 50 mangoes, 50 bananas");

        GameObject over = Ui("GameOverPanel", canvas);
        Label("GameOverTitle", over, "Game over");
        Label("GameOverDistance", over);
        Label("GameOverMango", over);
        Label("GameOverBanana", over);
        Label("TotalMango", over);
        Label("TotalBanana", over);
        Label("NewHighScore", over, "New high score!");
        Label("ShareScore", over, "[Share]").gameObject.AddComponent<FBScoreShareNonSDK>();
        controller.AdButton = Label("AdButton", over, "[Revive: 200 mangoes and 200 bananas, or watch an ad]").gameObject;

        Label("Controls", canvas, "Controls: [>] run, [<] back, [Jump], [Attack], [Block], [Slide], [Stop]. [OK]");
        Label("AdOk", canvas, "Ad watched. [OK] to go on");
        Label("NotEnoughDialog", canvas, "Not enough fruit to revive");
        Label("NotEnoughCollectableDialog", canvas, "Not enough fruit");
        Label("NoInternetDialog", canvas, "No ad is ready");

        controller.visualAchievment = Message("Achievement");
        Set(controller, "Notification", Message("Notification"));
    }

    static GameObject Message(string name)
    {
        GameObject go = Ui(name, prefabs);
        Label(name + "Title", go);
        Label(name + "Text", go);
        return go;
    }
}
