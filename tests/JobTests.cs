using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, started as a player starts it from the example host.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void LogoFadesOutAndBackThenTheMenuOpensByItself()
    {
        Restart(false);
        CanvasGroup logo = Object.FindObjectOfType<CanvasGroup>();
        Run(1.5f);
        Assert.Equal(0f, logo.alpha);
        Run(2f);
        Assert.InRange(logo.alpha, 0.45f, 0.6f);
        Assert.Equal("Logo", Engine.SceneName);
        Run(0.6f);
        Assert.Equal("MenuScene", Engine.SceneName);
    }

    [Fact]
    public void MenuPanelsOpenAndCloseAndStartPlayAndExitLeaveTheMenu()
    {
        Click("MenuController", "PlayPressed", "PlayButton");
        Assert.True(Obj("PlayButton").GetComponent<AudioSource>().isPlaying);
        Assert.NotEqual("", PlayerPrefs.GetString("inventory0"));
        Run(1.9f);
        Assert.Equal("MenuScene", Engine.SceneName);
        Run(0.2f);
        Assert.Equal("jungle", Engine.SceneName);

        Restart();
        Click("MenuController", "InventoryPressed");
        Assert.NotNull(Obj("InventoryPanel"));
        Click("MenuController", "InventoryBackPressed", "InventoryPanel");
        Assert.Null(Obj("InventoryPanel"));
        Click("MenuController", "AchievmentPressed");
        Click("MenuController", "BackPressed", "AchievmentPanel");
        Assert.Null(Obj("AchievmentPanel"));
        Click("MenuController", "StartPressed");
        Assert.NotNull(Obj("LoadingPanel"));
        Engine.RunFrames(1);
        Assert.Equal("jungle", Engine.SceneName);

        Restart();
        Click("MenuController", "ExitPressed");
        Assert.NotNull(Obj("ExitPanel"));
        Click("MenuController", "ExitYes");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SettingsAreSavedAndSoundOffMutesAndTouchHidesTheButtons()
    {
        Click("MenuController", "SettingsPressed");
        Assert.True(Obj("TutorialToggle").GetComponent<Toggle>().isOn);
        Assert.True(Obj("SoundToggle").GetComponent<Toggle>().isOn);
        Click("TutorialToggle", "OnPointerClick");
        Click("Touch", "OnPointerClick");
        Click("SoundToggle", "OnPointerClick");
        Click("MenuController", "SettingBackPressed");
        Assert.Null(Obj("SettingsPanel"));
        Assert.True(Obj("MenuController").GetComponent<AudioSource>().mute);

        Play();
        Assert.Null(Obj("ScreenButtons"));
        Assert.True(Player.GetComponent<TouchControl>().enabled);
        Assert.All(Game.AllAudios, a => Assert.True(a.mute));

        Restart();
        Assert.False(Scores.Instance.showTutorial);
        Assert.True(Saved.touch);
    }

    [Fact]
    public void InventoryUnlocksForFruitChoosesAndIsAppliedAtTheNextStart()
    {
        Saved.Mango = 100;
        Saved.Banana = 120;
        Click("MenuController", "InventoryPressed");
        Run(0.02f);
        Assert.Equal("Unlock", Text("Sphere1Label"));
        Assert.Equal("Mango: 100\nBanana: 100", Text("Sphere1Cost"));
        Assert.Equal("Chosen", Text("Sphere0Label"));

        Click("Sphere1", "Pressed");
        Run(0.02f);
        Assert.Equal("Choose", Text("Sphere1Label"));
        Assert.Null(Obj("Sphere1Cost"));
        Assert.Equal(0, Saved.Mango);
        Assert.Equal(20, Saved.Banana);
        Click("Sphere1", "Pressed");
        Run(0.02f);
        Assert.Equal("Chosen", Text("Sphere1Label"));
        Assert.Equal("Choose", Text("Sphere0Label"));
        Click("MenuController", "InventoryBackPressed", "InventoryPanel");

        Restart();
        Assert.True(InventoryManager.Instance.inventory[1].IsChosen);
        Play();
        Assert.NotNull(Obj("Sphere1"));
        Assert.Null(Obj("Sphere0"));
        Assert.Equal(16f, Player.GetComponentInChildren<KnifeScript>().ReduceAmount);
    }

    [Fact]
    public void RunningPlacesGroundsObstaclesAndFruitWhileTheBackgroundAndLeftEdgeFollow()
    {
        Play();
        GameObject tile = Obj("Background0");
        Click("Player", "Moveforward");
        Run(13f);

        Assert.InRange(Game.distance, 60f, 66f);
        Assert.Equal(Mathf.RoundToInt(Game.distance) + "/200", Text("MileStoneText"));
        Assert.False(Game.Grounds[0].activeSelf);
        Assert.True(Game.currentStageIndex >= 3);
        GroundScript placed = Game.Grounds[Game.groundIndx].GetComponent<GroundScript>();
        Assert.Equal(80f, placed.transform.position.x);
        GameObject[] obstacles = Get<GameObject[]>(placed, "Obstacles");
        Assert.Contains(obstacles, o => o.activeSelf);
        Assert.Contains(Get<GameObject[]>(placed, "Collectables"), o => o.activeSelf);
        Assert.Equal(Player.transform.position.x - 20f, Obj("LeftEnd").transform.position.x, 3);
        Assert.Equal(120f, tile.transform.position.x);
        GameObject[] trees = Get<GameObject[]>(Object.FindObjectOfType<TreeManager>(), "LayerOneTrees");
        Assert.Contains(trees, t => t.activeSelf && t.transform.position.x > Player.transform.position.x);
        Assert.Equal("2:16", Text("Timer"));

        for (int i = 0; i < 8; i++)
        {
            for (int o = 0; o < obstacles.Length; o++) obstacles[o].SetActive(o < 3);
            placed.SpawnObjects();
            Assert.True(obstacles[3].activeSelf && !obstacles[4].activeSelf);
        }
    }

    [Fact]
    public void KeysButtonsAndSwipesMoveThePlayer()
    {
        Saved.touch = true;
        Play();
        PlayerController p = Player;
        Input.PressKey(KeyCode.Space);
        Run(0.3f);
        Assert.True(p.transform.position.y > 1f && !p.isOnGround);
        Assert.Equal(1f, p.anim.GetLayerWeight(1));
        Run(1.5f);
        Assert.True(p.isOnGround);
        Assert.Equal(0f, p.anim.GetLayerWeight(1));
        Assert.Equal(0f, p.transform.position.y, 2);
        Assert.True(p.GetComponent<AudioSource>().isPlaying);

        Input.PressKey(KeyCode.J);
        Run(0.04f);
        Assert.True(p.AttackCollider.enabled);
        Assert.True(p.AttackSound.isPlaying);
        Run(0.5f);
        Assert.False(p.AttackCollider.enabled);
        Input.PressKey(KeyCode.K);
        Run(0.04f);
        Assert.True(p.block);
        Run(0.5f);
        Assert.False(p.block);

        Click("Player", "Slide");
        Assert.True(p.slide);
        Run(1.6f);
        Assert.False(p.slide);
        Click("Player", "Stop");
        Click("Player", "MoveBackward");
        Run(0.1f);
        Assert.Equal(-1f, p.facingDir);
        Program.Swipe(new Vector3(300f, 240f), new Vector3(450f, 240f));
        Assert.Equal(1f, p.hor);
        Click("Player", "Moveforward");
        Assert.Equal(1.2f, p.hor);
        Run(5.1f);
        Assert.True(p.BellSound.isPlaying);
        Assert.Equal(1.2f, p.anim.GetFloat("speed"));
    }

    [Fact]
    public void FruitAndAidKitsArePickedUp()
    {
        Play();
        GroundScript ground = Game.Grounds[1].GetComponent<GroundScript>();
        Game.Heal = true;
        Game.distance = 1f;
        ground.SpawnCollectables();
        Player.health = 12f;
        Click("Player", "Moveforward");
        RunUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.text == "Mango 1+"), 12f);
        RunUntil(() => Player.transform.position.x > 82f, 10f);

        int mango = CurrentCollections.Instance.Mango, banana = CurrentCollections.Instance.Banana;
        Assert.Equal(3, mango + banana);
        Assert.Equal(mango, Saved.Mango);
        Assert.Equal(banana, Saved.Banana);
        Assert.Equal(mango.ToString(), Text("MangoText"));
        Assert.Equal(17f, Player.health);
        Assert.False(Game.Heal);
    }

    [Fact]
    public void HazardsStrikeFallBreakAndThrow()
    {
        Play();
        GameObject[] obstacles = Get<GameObject[]>(Game.Grounds[1].GetComponent<GroundScript>(), "Obstacles");
        Animator snake = PlaceNearPlayer(obstacles[0], 1f).GetComponent<Animator>();
        Animator log = PlaceNearPlayer(obstacles[1], 0.5f).GetComponent<Animator>();
        Animator bridge = PlaceNearPlayer(obstacles[2], 0f).GetComponent<Animator>();
        PlaceNearPlayer(obstacles[3], 2.5f);
        AudioSource tree = PlaceNearPlayer(obstacles[4], 3f).GetComponent<AudioSource>();
        float bird = Obj("Bird0").transform.position.x;
        Run(0.1f);
        Assert.True(snake.GetBool("Attack"));
        Assert.True(log.GetBool("fall"));
        Assert.True(bridge.GetBool("break"));
        Assert.True(tree.isPlaying);
        Assert.True(Obj("Bird0").transform.position.x < bird);

        RunUntil(() => Player.health < 20f, 2f);
        Assert.Equal(18f, Player.health);
        Assert.NotNull(Obj("Coconut(Clone)"));
        GameObject fallen = Obj("Log(Clone)");
        Run(2f);
        Assert.Equal(0f, fallen.transform.position.y, 2);
    }

    [Fact]
    public void BattleHoldsTheCameraBetweenTheWallsAndEndsWhenTheEnemyDies()
    {
        Play();
        Game.currentStageIndex = 8;
        GameController.CanSpawn = true;
        Run(0.02f);
        Assert.False(Get<GameObject>(Game.Grounds[8].GetComponent<GroundScript>(), "Trigger").activeSelf);

        Restart();
        Play();
        Game.currentStageIndex = 8;
        Game.distance = 51f;
        Click("Player", "Moveforward");
        RunUntil(() => Game.isBattleExist, 20f);
        EnemyScript enemy = Object.FindObjectOfType<EnemyScript>();
        GameObject[] walls = Get<GameObject[]>(Game.Grounds[8].GetComponent<GroundScript>(), "SpawnPoints");
        CameraScript cam = Object.FindObjectOfType<CameraScript>();
        Assert.True(walls[1].activeSelf && walls[2].activeSelf && cam.BattleCam);
        Assert.Equal(walls[1].transform.position.x + 4f, cam.xMax);
        Assert.Equal(walls[2].transform.position.x - 4f, cam.xMin);
        Assert.Null(Obj("LeftEnd"));
        Vector3 at = Player.transform.position;
        Player.transform.position = new Vector3(cam.xMax + 1f, 0f);
        Run(0.02f);
        Assert.Equal(cam.xMax, cam.transform.position.x);
        Player.transform.position = at;
        Assert.Equal(enemy.IsFox ? "?!" : null, Obj("FoxWonder") == null ? null : Text("FoxWonder"));

        Click("Player", "Moveforward");
        RunUntil(() => Player.health < 20f, 10f);
        int kills = Saved.fox + Saved.robber;
        for (int i = 0; i < 40 && enemy.health > 0; i++)
        {
            Click("Player", "Attack");
            Run(0.5f);
        }
        Assert.True(enemy.HealthAmount < 0.25f && Obj(enemy.name + "HealthBar").GetComponent<Image>().color.Equals(Color.red));
        Run(3.5f);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(kills + 1, Saved.fox + Saved.robber);
        Assert.False(Game.isBattleExist || cam.BattleCam || walls[1].activeSelf);
        Assert.NotNull(Obj("LeftEnd"));
    }

    [Fact]
    public void TigerChasesAndRetiresOnceThePlayerIsTwentyAhead()
    {
        Play();
        Game.currentStageIndex = 12;
        Click("Player", "Moveforward");
        RunUntil(() => Object.FindObjectOfType<TigerScript>() != null, 30f);
        TigerScript tiger = Object.FindObjectOfType<TigerScript>();
        RunUntil(() => tiger.chase && Game.TigerExist, 3f);
        Player.transform.position = tiger.transform.position + new Vector3(0.5f, 4f);
        Run(0.02f);
        Player.transform.position = new Vector3(tiger.transform.position.x + 3f, 0f);
        Run(0.02f);
        Assert.True(tiger.walkSpeed > 9f);
        Click("Player", "Stop");
        RunUntil(() => Player.health < 20f, 10f);
        Assert.Equal(9f, Get<float>(Player, "walkSpeed"));

        Player.transform.position = new Vector3(tiger.transform.position.x + 21f, 0f);
        Run(0.1f);
        Assert.False(tiger.gameObject.activeSelf);
        Assert.False(Game.TigerExist);
        Assert.Equal(1, Saved.tiger);
        Assert.Equal(1, CurrentCollections.Instance.tiger);
    }

    [Fact]
    public void MilestonesRewardAndLowFuelOffersToBuyUntilTheFuelRunsOut()
    {
        Play();
        Game.distance = 200f;
        Run(0.04f);
        Assert.Equal(15, CurrentCollections.Instance.Mango);
        Assert.Equal(15, Saved.Banana);
        Assert.Equal("200/450", Text("MileStoneText"));
        Assert.Equal("2:45", Text("Timer"));
        Assert.Equal("Milestone reached", Text("NotificationTitle"));

        Time.timeScale = 10f;
        Run(15.6f);
        Time.timeScale = 1f;
        Assert.Equal("Low Fuel", Text("NotificationTitle"));
        Click("GameController", "PausePressed");
        Assert.NotNull(Obj("BuyFuel"));
        Saved.Mango = Saved.Banana = 50;
        Click("GameController", "Buy");
        Assert.Equal(0, Saved.Mango);
        Assert.Equal(1f, Time.timeScale);
        Run(0.02f);
        Assert.StartsWith("0:3", Text("Timer"));

        CurrentCollections.Instance.Mango = CurrentCollections.Instance.Banana = 50;
        Saved.Mango = Saved.Banana = 50;
        Player.health = 10f;
        Click("GameController", "BuyHealth");
        Assert.Equal(14f, Player.health);
        Assert.Equal(0, CurrentCollections.Instance.Mango + Saved.Banana);

        Time.timeScale = 10f;
        Run(4f);
        Time.timeScale = 1f;
        Assert.True(Player.dead);
        Assert.NotNull(Obj("GameOverPanel"));
    }

    [Fact]
    public void PauseFreezesPlayAndTheControlsPanelHoldsInputUntilOk()
    {
        Click("MenuController", "StartPressed");
        Engine.RunFrames(2);
        Assert.NotNull(Obj("Controls"));
        Click("Player", "Moveforward");
        Assert.Equal(0f, Player.hor);
        Click("GameController", "ControlOkPressed");
        Click("Player", "Moveforward");
        Run(2f);

        Click("GameController", "PausePressed");
        string timer = Text("Timer");
        float distance = Game.distance;
        Run(3f);
        Assert.Equal(timer, Text("Timer"));
        Assert.Equal(distance, Game.distance);
        Assert.Equal(Mathf.RoundToInt(distance).ToString(), Text("PauseDistance"));
        Assert.NotEqual("", PlayerPrefs.GetString("achievements"));
        Click("GameController", "SeeControl");
        Assert.Null(Obj("PausePanel"));
        Assert.NotNull(Obj("Controls"));
        Click("GameController", "ControlOkPressed");
        Run(1f);
        Assert.True(Game.distance > distance + 4f);

        Click("GameController", "PausePressed");
        Click("GameController", "PauseBack");
        Assert.Null(Obj("PausePanel"));
        Assert.Equal(1f, Time.timeScale);

        Player.StartCoroutine(Player.TakeDamage(20f));
        Restart();
        Click("MenuController", "StartPressed");
        Engine.RunFrames(2);
        Assert.Null(Obj("Controls"));
        Click("Player", "Moveforward");
        Assert.Equal(1f, Player.hor);
    }

    [Fact]
    public void GameOverShowsTheRunAndRevivesForFruitOrAnAd()
    {
        Play();
        Click("Player", "Moveforward");
        Run(4f);
        int reached = (int)Game.distance;
        Player.StartCoroutine(Player.TakeDamage(20f));
        Run(0.1f);
        Assert.NotNull(Obj("GameOverPanel"));
        Assert.Equal(Mathf.RoundToInt(Game.distance).ToString(), Text("GameOverDistance"));
        Assert.Equal("0", Text("TotalMango"));
        Assert.NotNull(Obj("NewHighScore"));
        Assert.Equal(reached, Saved.HighestDistance);
        Assert.NotEqual("", PlayerPrefs.GetString("collectables"));

        Saved.Mango = Saved.Banana = 200;
        Click("GameController", "ReStartMango");
        Run(0.1f);
        Assert.False(Player.dead);
        Assert.Null(Obj("GameOverPanel"));
        Assert.Equal(0, Saved.Mango + Saved.Banana);

        Player.StartCoroutine(Player.TakeDamage(20f));
        Run(0.1f);
        Click("GameController", "RestartAd");
        Assert.NotNull(Obj("AdOk"));
        Click("GameController", "AdOk");
        Run(0.1f);
        Assert.False(Player.dead);
        Assert.Equal(20f, Player.health);

        Time.timeScale = 10f;
        RunUntil(() => Player.dead, 16f);
        Saved.Mango = Saved.Banana = 200;
        Click("GameController", "ReStartMango");
        Run(6.2f);
        Time.timeScale = 1f;
        Assert.True(Player.dead);

        Click("GameController", "HomePressed");
        Run(0.1f);
        Assert.Equal("MenuScene", Engine.SceneName);
        Play();
        Click("GameController", "PlayerAgain");
        Run(0.02f);
        Assert.Equal("jungle", Engine.SceneName);
    }

    [Fact]
    public void AnAchievementUnlocksOnceShowsItsNameAndIsSaved()
    {
        Play();
        Saved.Mango = 200;
        Run(0.02f);
        Assert.True(Scores.Instance.achievements[1].unlocked);
        Assert.Equal("Mango Picker", Text("AchievementTitle"));
        Assert.Equal("Collect 200 mangoes", Text("AchievementText"));
        Run(2.1f);
        Assert.Null(Obj("Achievement(Clone)"));
        Click("GameController", "PausePressed");

        Restart();
        Assert.True(Scores.Instance.achievements[1].unlocked);
        Assert.False(Scores.Instance.achievements[2].unlocked);
    }

    [Fact]
    public void AdsShowTheBannerAnInterstitialWhenLeavingAndTheNoAdDialog()
    {
        string printed = Printed(() =>
        {
            Restart();
            Assert.True(AdManager.Instance.ShowReward());
            Play();
            Player.StartCoroutine(Player.TakeDamage(20f));
            Run(0.1f);
            Click("GameController", "PlayerAgain");
            Run(0.1f);
        });
        Assert.Contains("[ad] banner shown: defaultBanner", printed);
        Assert.Contains("[ad] banner removed: defaultBanner", printed);
        Assert.Contains("[ad] interstitial shown", printed);
        Assert.Contains("[ad] rewarded video shown", printed);

        Click("GameController", "ControlOkPressed");
        Player.StartCoroutine(Player.TakeDamage(20f));
        Run(0.1f);
        Click("GameController", "RestartAd");
        Assert.NotNull(Obj("NoInternetDialog"));
        Assert.Null(Obj("AdOk"));
        Run(2.1f);
        Assert.Null(Obj("NoInternetDialog"));
    }

    [Fact]
    public void ShareButtonsOpenTheFeedDialogWithTheScore()
    {
        string menu = Printed(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                Click("FaceButton", "ShareScoreOnFB");
                Click("ShareButton", "ShareScoreOnFB");
            }
        });
        Assert.Equal(4, menu.Split("OpenURL: https://www.facebook.com/dialog/feed?app_id=").Length - 1);
        Assert.Equal(4, menu.Split("&name=My%20New%20Score%20is%200&").Length - 1);

        Play();
        Game.distance = 42.4f;
        Player.StartCoroutine(Player.TakeDamage(20f));
        Run(0.02f);
        string game = Printed(() => Click("ShareScore", "ShareScoreOnFB"));
        Assert.Contains("&name=Can%20You%20Beat%20Me???%20My%20New%20Score%20is%2042&", game);
    }

    [Fact]
    public void TotalsBestDistanceSettingsAchievementsAndInventorySurviveASecondStart()
    {
        Click("MenuController", "SettingsPressed");
        Click("Touch", "OnPointerClick");
        Click("MenuController", "SettingBackPressed");
        Saved.Mango = Saved.Banana = 300;
        Click("MenuController", "InventoryPressed");
        Click("Lamp4", "Pressed");
        Click("Lamp4", "Pressed");
        Click("MenuController", "InventoryBackPressed", "InventoryPanel");
        Play();
        Click("Player", "Moveforward");
        Run(4f);
        Player.StartCoroutine(Player.TakeDamage(20f));
        Run(0.1f);
        int best = Saved.HighestDistance;

        Restart();
        Assert.True(Scores.NotFirstTime);
        Assert.Equal(220, Saved.Mango);
        Assert.Equal(best, Saved.HighestDistance);
        Assert.True(best > 15);
        Assert.True(Saved.touch);
        Assert.True(Scores.Instance.achievements[1].unlocked);
        Assert.True(InventoryManager.Instance.inventory[4].IsChosen);
        Assert.False(InventoryManager.Instance.inventory[3].IsChosen);
    }

    [Fact]
    public void FrameRateIsSetAndKept()
    {
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Application.targetFrameRate = 30;
        Run(0.02f);
        Assert.Equal(60, Application.targetFrameRate);
    }
}
