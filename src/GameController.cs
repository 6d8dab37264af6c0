/*
 * Drives one run of the level. Start builds a table of ground-piece numbers plus milestone targets
 * and time budgets, finds the UI objects by name, and applies saved settings and chosen inventory
 * items. Each FixedUpdate places the next pooled ground piece when the static CanSpawn flag is
 * raised, advances the distance score from the LeftEnd object's forward movement, and refreshes
 * the health bar, timer, fog, darkness, achievements and game-over panel. Update drains the timer,
 * pays out at each milestone and kills the player when time runs out first. Public handlers pause
 * and resume through Time.timeScale, spend mangoes and bananas on health, time or a revive, and
 * load other scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GameController : MonoBehaviour
{
    
    /// <summary>
    /// Assigned only in Start, and ReSpawn reads isBattleExist through it. Being static, it keeps
    /// pointing at the last controller whose Start ran, also across scene loads.
    /// </summary>
    public static GameController instance;


    /// <summary>
    /// Each entry is an index into Grounds, in spawn order. Start allocates 500 slots, and
    /// FirstLevel, EasyLevel and MediumLevel fill indices 0 through 267.
    /// </summary>
    public int[] stages;

    //properties for battle
    public float PLAYER_SPEED = 5f;
    /// <summary>
    /// Unity serializes these public fields, so values set in the Inspector replace the
    /// initializers written here.
    /// </summary>
    public float PLAYER_FASTER_SPEED = 6f;
    public float PLAYER_TIGERTIME_SPEED = 9f;

    public float TIGER_NORMAL_SPEED = 9.3f;
    public float BOSS_SPEED = 4f;
    public float MONKEY_THROW_INTERVAL = 2f;

    public float TIGER_SPEED_AT_PLAYERJUMP = 8f;
    public float TIGER_JUMP_SPEED = 9.5f;

    //distance update
    public float DISTANCE_FACTOR = 0.1f;

    /// <summary>
    /// FOG_START is the length of the fog cycle and FOG_DURATION the foggy stretch at the start of
    /// each cycle. With 500 and 160, fog shows from 500 to 660, 1000 to 1160, and so on.
    /// </summary>
    public float FOG_START = 500f;
    public float FOG_DURATION = 160f;


    public int EASY_OBSTACLE_COUNT = 4;
    public int MEDIUM_OBSTACLE_COUNT = 8;

    public int EASY_LEVEL_STAGENUM = 500;
    public int MEDIUM_LEVEL_STAGENUM = 1000;

    [SerializeField]
    private GameObject ground, BackGround;



    [SerializeField]
    private Transform nextGroundPoint;
    [SerializeField]
    private int BattleIndex;
    public int LEFT_DISTANCE = 20;

    [SerializeField]
    private GameObject[] Spheres;
    [SerializeField]
    private GameObject[] Huricans;

    [SerializeField]
    private Image Dark;
    /// <summary>
    /// Latch for the low-fuel notice. HandleUI shows the notice once and sets this; if it is
    /// already true from the Inspector, the notice never appears.
    /// </summary>
    [SerializeField]
    private bool StartBuy;
    [SerializeField]
    private GameObject Notification;

    [SerializeField]
    private int MangoesToBuy;
    [SerializeField]
    private int BananasToBuy;



    /// <summary>
    /// Start sets this to 2 whatever the Inspector holds. SpawnRoad advances it and wraps from 268
    /// back to 251.
    /// </summary>
    public int currentStageIndex = 2; //stage variable index


    [HideInInspector]
    public bool NewHighScore;

    [HideInInspector]
    public int[] Collectables;

    [HideInInspector]
    public bool ShowTutorial;

    private GameObject BuyOption;

    /// <summary>
    /// Seconds left before the run ends. It counts down in IsMileStoneReached, is reset at each
    /// milestone, is raised by Buy and is floored to 60 by ReSpawn.
    /// </summary>
    private float timer;
    /// <summary>
    /// Battle thresholds: entry i is 50 doubled i times, so 50, 100, 200, 400, and so on.
    /// CalculateDistance compares the rounded distance with the entry at BattleIndex.
    /// </summary>
    private int[] Battledistance = new int[100];


    /// <summary>
    /// Per-milestone time budgets and distance targets, 100 entries each, filled by SetMileStones.
    /// mileStoneIndx selects the current pair.
    /// </summary>
    private int[] time = new int[100];
    private int[] mileStones = new int[100];
    private int mileStoneDistance;
    private int mileStoneIndx;
    /// <summary>
    /// Arms the one-time out-of-time death. It is cleared when that fires and re-armed by
    /// SetMileStones and ReSpawn.
    /// </summary>
    private bool ShowEndTimer;

    private float CollectionDistance;

    private Image fog;

    //ui references
    private Text PauseDistance;
    private Text PauseMangoes;
    private Text PauseBananas;
    private Text IncreaseHealth;
    private Text GameOverDistance;
    private Text GameOverMangoes;
    private Text GameOverBananas;
    private Text TotalMango;
    private Text TotalBanana;
    private GameObject ShowNewHIghScore, notEnoughDialog, notEnoughCollectableDialog,noInternetDialog, pauseButton;

    //game attributes
    public bool timeForTiger;
    public bool TigerExist;
    public bool isBattleExist;
    public bool isHoleExist;
    [HideInInspector]
    public float nextBGPoint;


    /// <summary>
    /// This class only clears it, in SpawnRoad. Being static, it keeps its value across
    /// SceneManager.LoadScene.
    /// </summary>
    [HideInInspector]
    public static bool CanSpawn;

    private Text MileStoneText;
    private Image HealthBar;
    private Text TimeText;
    private Text BananaText;
    private Text MangoText;
    [HideInInspector]
    public bool Battle;

    public int groundIndx;
    [HideInInspector]
    public GroundScript TemporaryGround;

    [SerializeField]
    private PlayerController player;

    private GameObject GameOverPanel, PausePanel, ControlsPanel, AdOkPanel;



    /// <summary>
    /// Pool of ground pieces indexed by stage numbers. The tables use values 0 to 12, so at least
    /// 13 entries are needed. Pieces are moved and reactivated, never instantiated.
    /// </summary>
    public GameObject[] Grounds;
    public GameObject AdButton;

    [HideInInspector]
    public bool CanBattle;

    public GameObject visualAchievment;

    /// <summary>
    /// Start overwrites this with the object tagged LeftEnd. Its x position drives the distance
    /// score.
    /// </summary>
    [SerializeField]
    private GameObject leftPoint;
    /// <summary>
    /// dist is the last sampled x of leftPoint; currentdist is the largest x seen so far.
    /// </summary>
    private float dist;
    private float currentdist;
    private int MaxIndex;


    /// <summary>
    /// Forward-progress score. It grows by DISTANCE_FACTOR for each fixed step in which leftPoint
    /// passes its previous maximum, and it never decreases.
    /// </summary>
    public float distance;
    [HideInInspector]
    public bool Heal;
    [SerializeField]
    private float HealDistance;

    [SerializeField]
    private GameObject ScreenButtons;


    public AudioSource[] AllAudios;

    private float fogDistance;
    private float fogHalfDuration;
    private float fogDensity;

    /// <summary>
    /// InitSettings replaces this with the object named EarnAchievment, and every popup is parented
    /// under it.
    /// </summary>
    public GameObject EarningAchievment;
    void Start()
    {
        AdManager.Instance.ShowBanner();
        stages = new int[500];
        ConstructStages();
        currentStageIndex = 2;
        SetMileStones ();
        CollectionDistance = 500f;

        // Fills all UI fields. The ControlsPanel check below depends on it, so this call must stay
        // before that block.
        InitSettings();
        
        instance = this;

        int minBTiger = 50;

        for (int i=0; i<100; i++)
        {
            Battledistance[i] = minBTiger;
            minBTiger += minBTiger;
        }
        // Input stays off until ControlOkPressed, unless the controls panel is not shown.
        player.ActiveControl = false;
        if (Scores.NotFirstTime)
        {
            ControlsPanel.SetActive(false);
            player.ActiveControl = true;
        }

        // One-slot array that SaveData hands to PPserialization.Save.
        this.Collectables = new int[1];

        groundIndx = 2;
        distance = 1f;
        // The tag lookup replaces any Inspector value. dist and currentdist start equal, so
        // distance stays 0 until LeftEnd moves right.
        leftPoint = GameObject.FindGameObjectWithTag("LeftEnd");
        currentdist = leftPoint.transform.position.x;
        dist = currentdist;
        distance = 0;
        CanBattle = false;
        nextBGPoint = BackGround.transform.GetChild (0).transform.position.x;
    }

    /// <summary>
    /// Yields only 52 or 2. A saved highest distance of 2650 or more gives at least 53, which
    /// becomes 52. Anything less, such as 1000 giving 20, becomes 2.
    /// </summary>
    private int CalculateDifficultyLevel ()
    {

        int difficultyLevel = Scores.Instance.collectables.HighestDistance / 50;

        if (difficultyLevel > 52) {
            difficultyLevel = 52;
        } else {
            difficultyLevel = 2;
        }
        return difficultyLevel;
    }

    /// <summary>
    /// Each step writes its own range: FirstLevel fills 0–26, EasyLevel 27–80 and MediumLevel
    /// 81–267.
    /// </summary>
    private void ConstructStages ()
    {
        FirstLevel ();
        EasyLevel ();
        MediumLevel ();
    }

    private void CheckStage (int lowIndx, int upIndx)
    {
        
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so each Random.Range(6, 8) entry
    /// is 6 or 7.
    /// </summary>
    private void FirstLevel ()
    {
        int index = 0;

        stages [index++] = 0;
        stages [index++] = 1;
        stages [index++] = 2;
        stages [index++] = 3;
        stages [index++] = 4;
        stages [index++] = 5;
        stages [index++] = 0;
        stages [index++] = 1;
        stages [index++] = 8;
        stages [index++] = 2;
        stages [index++] = 3;
        stages [index++] = 4;
        stages [index++] = Random.Range (6, 8);
        stages [index++] = 0;
        stages [index++] = 1;
        stages [index++] = 5;
        stages [index++] = 2;
        stages [index++] = 3;
        stages [index++] = 4;
        stages [index++] = 0;
        stages [index++] = 1;
        stages [index++] = 8;
        stages [index++] = 2;
        stages [index++] = 3;
        stages [index++] = 12;
        stages [index++] = 4;
        stages [index++] = Random.Range (6, 8);
    }
    /// <summary>
    /// Two passes of the same 27-entry pattern as FirstLevel, covering indices 27 to 80.
    /// </summary>
    private void EasyLevel ()
    {
        int index = 27;
        for (int i = 0; i < 2; i++) {
            stages [index++] = 0;
            stages [index++] = 1;
            stages [index++] = 2;
            stages [index++] = 3;
            stages [index++] = 4;
            stages [index++] = 5;
            stages [index++] = 0;
            stages [index++] = 1;
            stages [index++] = 8;
            stages [index++] = 2;
            stages [index++] = 3;
            stages [index++] = 4;
            stages [index++] = Random.Range (6, 8);
            stages [index++] = 0;
            stages [index++] = 1;
            stages [index++] = 5;
            stages [index++] = 2;
            stages [index++] = 3;
            stages [index++] = 4;
            stages [index++] = 0;
            stages [index++] = 1;
            stages [index++] = 8;
            stages [index++] = 2;
            stages [index++] = 3;
            stages [index++] = 12;
            stages [index++] = 4;
            stages [index++] = Random.Range (6, 8);
        }
    }
    /// <summary>
    /// Eleven blocks of 17 entries, covering indices 81 to 267. The last block starts at 251, which
    /// is where SpawnRoad loops back to.
    /// </summary>
    private void MediumLevel ()
    {
        int index = 81;
        for (int i = 0; i < 11; i++) {
            stages [index++] = 0;
            stages [index++] = 5;
            stages [index++] = 1;
            stages [index++] = 8;
            stages [index++] = 2;
            stages [index++] = 4;
            // In the first ten blocks this slot alternates by parity. Block 0 writes index 87
            // (odd) and draws 9 or 10; block 1 writes 104 (even) and uses 3. From 251 on it is
            // always a random 9 or 10.
            if (index < 251) {
                if (index % 2 == 1) {
                    stages [index++] = Random.Range (9, 11);
                } else {
                    stages [index++] = 3;
                }
            } else {
                stages [index++] = Random.Range (9, 11);
            }
            stages [index++] = 8;
            stages [index++] = 12;
            stages [index++] = 0;
            if (index < 251) {
                // This slot gets 11 when its index divides by 3. Index 91 in block 0 gives 5 and
                // index 108 in block 1 gives 11, so 11 falls in blocks 1, 4 and 7, and always in
                // the final block.
                if (index % 3 == 0) {
                    stages [index++] = 11;
                } else {
                    stages [index++] = 5;
                }
            } else {
                stages [index++] = 11;
            }
            stages [index++] = 1;
            stages [index++] = Random.Range (6, 8);
            stages [index++] = 2;
            stages [index++] = 4;
            stages [index++] = 3;
            stages [index++] = 12;
        }
    }

    /// <summary>
    /// Saves the score information and Collectables, then has InventoryManager load its inventory
    /// again.
    /// </summary>
    private void SaveData ()
    {
        PPserialization.Save (Scores.Instance.information, this.Collectables);
        InventoryManager.Instance.LoadInventory ();
    }

    /// <summary>
    /// Swaps the pause menu for the controls panel. Time.timeScale stays 0 from PausePressed until
    /// ControlOkPressed restores it.
    /// </summary>
    public void SeeControl()
    {
        PausePanel.SetActive(false);
        ControlsPanel.SetActive(true);
    }
    /// <summary>
    /// Closing the controls panel also resumes the game, since the panel can be opened from the
    /// paused menu.
    /// </summary>
    public void ControlOkPressed()
    {
        
        ControlsPanel.SetActive(false);
        player.ActiveControl = true;
        if (Time.timeScale!=1f){
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so every panel and dialog must be active in the
    /// scene when this runs. That is why the lookups come before the SetActive(false) calls below.
    /// </summary>
    private void InitSettings ()
    {
        NewHighScore = false;


        EarningAchievment = GameObject.Find ("EarnAchievment");
        HealthBar = GameObject.Find ("Indicator").GetComponent<Image> ();



        GameOverPanel = GameObject.Find ("GameOverPanel");
        AdOkPanel = GameObject.Find ("AdOk");
        MileStoneText = GameObject.Find ("MileStoneText").GetComponent<Text> ();
        BananaText = GameObject.Find ("BananaText").GetComponent<Text> ();
        MangoText = GameObject.Find ("MangoText").GetComponent<Text> ();
        PausePanel = GameObject.Find ("PausePanel");

        TimeText = GameObject.Find ("Timer").GetComponent<Text> ();

        ControlsPanel = GameObject.Find("Controls");


        PauseDistance = GameObject.Find ("PauseDistance").GetComponent<Text> ();
        PauseMangoes = GameObject.Find ("PauseMango").GetComponent<Text> ();
        PauseBananas = GameObject.Find ("PauseBanana").GetComponent<Text> ();
        BuyOption = GameObject.Find ("BuyFuel");

        pauseButton = GameObject.Find ("PauseButton");


        GameOverDistance = GameObject.Find ("GameOverDistance").GetComponent<Text> ();
        GameOverMangoes = GameObject.Find ("GameOverMango").GetComponent<Text> ();
        GameOverBananas = GameObject.Find ("GameOverBanana").GetComponent<Text> ();


        TotalMango = GameObject.Find ("TotalMango").GetComponent<Text> ();
        TotalBanana = GameObject.Find ("TotalBanana").GetComponent<Text> ();

        ShowNewHIghScore = GameObject.Find ("NewHighScore");

        notEnoughDialog = GameObject.Find ("NotEnoughDialog");
        notEnoughCollectableDialog = GameObject.Find ("NotEnoughCollectableDialog");
        noInternetDialog = GameObject.Find ("NoInternetDialog");

        fog = GameObject.Find ("FogImage").GetComponent<Image> ();

        pauseButton.SetActive (true);
        notEnoughDialog.SetActive (false);
        notEnoughCollectableDialog.SetActive (false);
        noInternetDialog.SetActive (false);

        ShowNewHIghScore.SetActive (false);
        GameOverPanel.SetActive (false);
        PausePanel.SetActive (false);
        AdOkPanel.SetActive (false);

        // With touch off, the on-screen buttons show. With touch on, they hide and the player's
        // TouchControl is enabled instead.
        if (!Scores.Instance.collectables.touch) {
            ScreenButtons.SetActive (true);
        } else {
            ScreenButtons.SetActive (false);
            player.GetComponent<TouchControl>().enabled = true;
        }

        // Spheres[i] is active exactly when inventory item sprehes[i] is chosen; lamps and
        // Huricans below work the same way.
        for (int i = 0; i < InventoryManager.Instance.sprehes.Length; i++) {
            if (InventoryManager.Instance.inventory [InventoryManager.Instance.sprehes [i]].IsChosen) {
                Spheres [i].SetActive (true);
            } else
                Spheres [i].SetActive (false);
        }
        for (int i = 0; i < InventoryManager.Instance.lamps.Length; i++) {
            if (InventoryManager.Instance.inventory [InventoryManager.Instance.lamps [i]].IsChosen) {
                Huricans [i].SetActive (true);
            } else
                Huricans [i].SetActive (false);
        }

        if (!MenuController.Sound) {
            for (int i = 0; i < AllAudios.Length; i++) {
                AllAudios [i].mute = true;
            }
        } else if (MenuController.Sound) {
            for (int i = 0; i < AllAudios.Length; i++) {
                AllAudios [i].mute = false;
            }
        }


        // The first chosen item among 0, 1 and 4, in that order, sets the knife's ReduceAmount to
        // 8, 16 or 4. With none chosen, KnifeScript keeps its own value.
        if (InventoryManager.Instance.inventory[0].IsChosen) {
            player.GetComponentInChildren<KnifeScript> ().ReduceAmount = 8f;
        } else if (InventoryManager.Instance.inventory [1].IsChosen) {
            player.GetComponentInChildren<KnifeScript>().ReduceAmount = 16f;
        } else if (InventoryManager.Instance.inventory[4].IsChosen)
        {
            player.GetComponentInChildren<KnifeScript>().ReduceAmount = 4f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs in Update, so the timer drops by frame time. While paused, Time.deltaTime is 0 and
        // the timer stands still.
        IsMileStoneReached();
    }

    /// <summary>
    /// Runs at the physics rate. A timeScale of 0 stops these calls, freezing spawning, distance
    /// and UI refresh while paused.
    /// </summary>
    void FixedUpdate()
    {
      
 
        // SpawnRoad clears CanSpawn only when it places a piece, so a skipped stage leaves it set
        // and the next step tries the following entry.
        if (CanSpawn)
        {
            SpawnRoad();
        }
        HandleUI();
        CalculateDistance();
        HandleGameOver();
        EarningAchievments();
        SetTiger();
        SetAid();
        ShowDark();
        ShowDead();
        SetAid();


        // fogDistance is the position inside the current FOG_START window. Fog shows only after
        // the first full window, and only during the first FOG_DURATION units of each window.
        fogDistance = distance % FOG_START;
        fogHalfDuration = FOG_DURATION / 2f;

        if (((distance/FOG_START)>=1f) && (fogDistance < FOG_DURATION)){
            // Triangle ramp with 500 and 160: distance 540 gives 40/80 = 0.5, 580 gives 1, 620
            // gives (80 − 40)/80 = 0.5, and alpha nears 0 close to 660.
            fogDensity = fogDistance<=fogHalfDuration
                ? (fogDistance)/fogHalfDuration
                : (fogHalfDuration-fogDistance%fogHalfDuration)/fogHalfDuration;
            // Vector4 converts implicitly to Color, and only the alpha changes.
            fog.color = new Vector4 (fog.color.r, fog.color.g, fog.color.b, fogDensity);
        }
        else{
            fog.color = new Vector4 (fog.color.r, fog.color.g, fog.color.b, 0);}
   

    }

    /// <summary>
    /// Checked every fixed step, so the panel follows the state. It reappears whenever player.dead
    /// is set or the timer is 0, even if a handler hid it, and the banner is hidden on each such
    /// step.
    /// </summary>
    private void HandleGameOver()
    {
        if (player.dead||timer<=0)
        {
            GameOverPanel.SetActive(true);
            AdManager.Instance.HideBanner();
        }
        else
        {
            GameOverPanel.SetActive(false);
        }
    }

    /// <summary>
    /// The wrap keeps reads inside the filled range 0–267.
    /// </summary>
    private void SpawnRoad()
    {
        if (currentStageIndex >= 268) {
            currentStageIndex = 251;
        }
        groundIndx = stages [currentStageIndex];
        // While a tiger exists, a battle piece is passed over: the index moves on and the else
        // branch spawns the next entry without checking it. The tiger test below still looks at
        // the original piece.
        if (TigerExist && Grounds [groundIndx].GetComponent<GroundScript> ().IsBattleGround) {
            currentStageIndex++;
        }
        // A tiger piece while a tiger exists spawns nothing this step. CanSpawn stays set, so the
        // next FixedUpdate retries with the following entry.
        if (TigerExist && Grounds [groundIndx].GetComponent<GroundScript> ().IsTigerGround) {
            currentStageIndex++;
        } else {
            groundIndx = stages [currentStageIndex++];
            TemporaryGround = Grounds [groundIndx].GetComponent<GroundScript> ();
            Grounds [groundIndx].SetActive (true);
            // The piece starts at nextGroundPoint, then passes its first child's position on as
            // the next start point, so pieces chain end to end.
            Grounds [groundIndx].transform.position = nextGroundPoint.position;
            nextGroundPoint.position = Grounds [groundIndx].transform.GetChild (0).transform.position;
            // The Battle and timeForTiger values at spawn time are handed to the piece's obstacle
            // setup.
            Grounds [groundIndx].GetComponent<GroundScript> ().SetObstacles (Battle, timeForTiger);
            CanSpawn = false;
        }
    }

    /// <summary>
    /// Health is on a 0–20 scale. 20 fills the bar, while 4 gives 0.2 and turns it red; exactly
    /// 0.25 stays green.
    /// </summary>
    private void HandleUI ()
    {
        float barWidth;
        barWidth = player.health / 20f;

        if (barWidth > 0.25f) {
            HealthBar.color = Color.green;
        }
        // Negative health is clamped so the bar's x scale never drops below 0.
        if (barWidth < 0f) {
            barWidth = 0f;
        }
        if (barWidth < 0.25f) {
            HealthBar.color = Color.red;
        } else {
            HealthBar.color = Color.green;
        }
        HealthBar.rectTransform.localScale = new Vector2 (barWidth, HealthBar.rectTransform.localScale.y);
        MileStoneText.text = Mathf.RoundToInt (distance) + "/" + mileStoneDistance;
        MangoText.text = CurrentCollections.Instance.Mango.ToString ();
        BananaText.text = CurrentCollections.Instance.Banana.ToString ();

        float minutes = timer / 60;
        float seconds = timer;

        // Below 10 seconds, the low-fuel notice and buy button appear once, guarded by StartBuy.
        // The timer text animates for as long as the timer stays below 10.
        if (timer < 10f)
        {
                if (!StartBuy)
                {
                    ShowNotification("Low Fuel", "You can buy fuel from pause menu");
                    BuyOption.SetActive(true);
                    StartBuy = true;
                }
            
            TimeText.GetComponent<Animator>().SetBool("emergency", true);
        }
        else
        {
            TimeText.GetComponent<Animator>().SetBool("emergency", false);
        }

        // Reduces seconds modulo 60. With timer 150, minutes is 2.5 and seconds 30, giving "2:30".
        // Seconds are not zero-padded, so 125 shows "2:5".
        for (; seconds >= 60; seconds %= 60);
        TimeText.text = Mathf.FloorToInt(minutes).ToString() + ":" + Mathf.FloorToInt(seconds).ToString();

    }

    /// <summary>
    /// Darkness alpha rises linearly as the timer falls below 10: timer 4 gives 0.6 and timer 0
    /// gives 1.
    /// </summary>
    private void ShowDark()
    {
        if (timer<=10f){
            float d = (10-timer)/10f;
            Dark.color = new Color (Dark.color.r, Dark.color.g, Dark.color.b, d);
        }
        else if (timer > 10f)
        {
            Dark.color = new Color (Dark.color.r, Dark.color.g, Dark.color.b,0);
        }
    }

    /// <summary>
    /// Builds a popup from the Notification prefab, with the title in child 0 and the description
    /// in child 1.
    /// </summary>
    private void ShowNotification (string title, string description)
    {
        GameObject achievment = Instantiate (Notification);

        achievment.transform.SetParent (EarningAchievment.transform);
        // SetParent keeps world scale by default, so the scale is reset to 1 under the new parent.
        achievment.transform.localScale = new Vector3 (1f, 1f, 1f);

        achievment.transform.GetChild(0).GetComponent<Text>().text = title;
        achievment.transform.GetChild(1).GetComponent<Text>().text = description;

        // HideAchievment waits in scaled time, so popups stay on screen while the game is paused.
        StartCoroutine (HideAchievment (achievment));
    }

    /// <summary>
    /// currentdist acts as a high-water mark: moving back adds nothing. Each forward step adds
    /// DISTANCE_FACTOR however far it went, so 0.1 means ten forward steps per unit of distance.
    /// </summary>
    private void CalculateDistance()
    {
        dist = leftPoint.transform.position.x;
        if (dist>currentdist){
            distance+=DISTANCE_FACTOR;
            currentdist = dist;
        }
        // Battle is only ever set here and never cleared. BattleIndex is not changed in this
        // class; with BattleIndex 1, Battle starts once the rounded distance passes 100.
        if (Mathf.RoundToInt(distance) > Battledistance[BattleIndex] && !Battle)
        {
            Battle = true;
        }
    }
    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is restored before leaving a paused
    /// game.
    /// </summary>
    public void HomePressed()
    {
        if (Time.timeScale < 1f)
        {
            Time.timeScale = 1f;
        }
        SceneManager.LoadScene("MenuScene");
        AdManager.Instance.ShowVideo();

    }
    public void PlayerAgain()
    {
        SceneManager.LoadScene("jungle");
        AdManager.Instance.ShowVideo();
    }

    /// <summary>
    /// When neither flag is set, timeForTiger is raised.
    /// </summary>
    private void SetTiger()
    {
        if (!timeForTiger && !TigerExist)
        {
            timeForTiger = true;
            TigerExist = false;
        }
    }

    //MileStone
    private void SetMileStones ()
    {
        

        // Targets grow as m[i] = 200 + m[i−1] + m[i−1]/4 in integer math: 200, 450, 762, 1152.
        // Budgets grow 10% each, rounded down: 150, 165, 181, 199 seconds.
        mileStones [0] = 200;
        time [0] = 150;
        for (int i = 1; i < 100; i++) {
            mileStones [i] = mileStones [0] + mileStones [i - 1] + mileStones [i - 1] / 4;
            time [i] = time [i - 1] + (time [i - 1] * 10) / 100;
        }

        // The first budget of 150 seconds applies to the first target of 200.
        timer = time[0];

        mileStoneDistance = mileStones [0];
        mileStoneIndx = 0;

        ShowEndTimer = true;
    }
    
    /// <summary>
    /// Only while the player is alive, the timer drains and is clamped at 0.
    /// </summary>
    private void IsMileStoneReached ()
    {
        if (!player.dead) {
            timer -= Time.deltaTime;
            if (timer < 0) {
                timer = 0;
            }
            // Reaching the target resets the timer to the next budget rather than adding to it, so
            // leftover time is lost. Fifteen mangoes and fifteen bananas go to both this run's
            // counts and the saved totals.
            if (distance >= mileStoneDistance && timer > 0) {
                mileStoneIndx++;
                CombatTextManager.Instance.CreateText (transform.position, "Mango 15+ Banana 15+", Color.blue);
                mileStoneDistance = mileStones [mileStoneIndx];
                timer = time [mileStoneIndx];
 
                    ShowNotification("Milestone reached", "Mango 30+ and Banana 30+");

                CurrentCollections.Instance.Mango += 15;
                Scores.Instance.collectables.Mango += 15;
                CurrentCollections.Instance.Banana += 15;
                Scores.Instance.collectables.Banana += 15;

            } else if (distance < mileStoneDistance && timer <= 0 && ShowEndTimer) {
                // Out of time and short of the target, the player loses 20 health and Die is
                // called. ShowEndTimer blocks repeats until ReSpawn re-arms it.
                player.health -= 20f;
                
                CombatTextManager.Instance.CreateText (transform.position, "MileStone Reached", Color.blue);
                ShowEndTimer = false;
                player.Die();
            }
        }
    }

    /// <summary>
    /// An else-if chain, so at most one achievement unlocks per fixed step, the lowest-numbered
    /// qualifying one first. Thresholds mix saved totals (Scores.Instance.collectables) with this
    /// run's counts (CurrentCollections).
    /// </summary>
    private void EarningAchievments ()
    {
        if (Mathf.RoundToInt (distance) >= 200 && !Scores.Instance.achievements [0].unlocked) {
            Scores.Instance.achievements [0].unlocked = true;
            EarnAchiev (0);
        } else if (Scores.Instance.collectables.Mango >= 200 && !Scores.Instance.achievements [1].unlocked) {
            Scores.Instance.achievements [1].unlocked = true;
            EarnAchiev (1);
        } else if (Scores.Instance.collectables.Banana >= 300 && !Scores.Instance.achievements [2].unlocked) {
            Scores.Instance.achievements [2].unlocked = true;
            EarnAchiev (2);
        } else if (Tutorial.CompletedTutorial && !Scores.Instance.achievements [3].unlocked) {
            Scores.Instance.achievements [3].unlocked = true;
            EarnAchiev (3);
        } else if (Mathf.RoundToInt(distance) >= 700 && !Scores.Instance.achievements [4].unlocked) {
            Scores.Instance.achievements [4].unlocked = true;
            EarnAchiev (4);
        } else if (Scores.Instance.collectables.Mango >= 1000 && !Scores.Instance.achievements [5].unlocked) {
            Scores.Instance.achievements [5].unlocked = true;
            EarnAchiev (5);
        } else if (Scores.Instance.collectables.Banana >= 750 && !Scores.Instance.achievements [6].unlocked) {
            Scores.Instance.achievements [6].unlocked = true;
            EarnAchiev (6);
        } else if (Scores.Instance.collectables.robber >= 2 && !Scores.Instance.achievements [7].unlocked) {
            Scores.Instance.achievements [7].unlocked = true;
            EarnAchiev (7);
        } else if (Scores.Instance.collectables.fox >= 2 && !Scores.Instance.achievements [8].unlocked) {
            Scores.Instance.achievements [8].unlocked = true;
            EarnAchiev (8);
        } else if (Scores.Instance.collectables.robber + Scores.Instance.collectables.fox >= 5 && !Scores.Instance.achievements [9].unlocked) {
            Scores.Instance.achievements [9].unlocked = true;
            EarnAchiev (9);
        } else if (Scores.Instance.collectables.fox >= 5 && !Scores.Instance.achievements [10].unlocked) {
            Scores.Instance.achievements [10].unlocked = true;
            EarnAchiev (10);
        } else if (Scores.Instance.collectables.robber >= 5 && !Scores.Instance.achievements [11].unlocked) {
            Scores.Instance.achievements [11].unlocked = true;
            EarnAchiev (11);
        } else if (Scores.Instance.collectables.tiger >= 1 && !Scores.Instance.achievements [12].unlocked) {
            Scores.Instance.achievements [12].unlocked = true;
            EarnAchiev (12);
        } else if (Mathf.RoundToInt (distance) >= 1200 && !Scores.Instance.achievements [13].unlocked) {
            Scores.Instance.achievements [13].unlocked = true;
            EarnAchiev (13);
        } else if (Scores.Instance.collectables.tiger >= 5 && !Scores.Instance.achievements [14].unlocked) {
            Scores.Instance.achievements [14].unlocked = true;
            EarnAchiev (14);
        } else if (CurrentCollections.Instance.tiger >= 8 && !Scores.Instance.achievements [15].unlocked) {
            Scores.Instance.achievements [15].unlocked = true;
            EarnAchiev (15);
        } else if (CurrentCollections.Instance.Mango >= 300 && !Scores.Instance.achievements [16].unlocked) {
            Scores.Instance.achievements [16].unlocked = true;
            EarnAchiev (16);
        } else if (CurrentCollections.Instance.Banana >= 260 && !Scores.Instance.achievements [17].unlocked) {
            Scores.Instance.achievements [17].unlocked = true;
            EarnAchiev (17);
        } else if (distance >= 2000 && !Scores.Instance.achievements [18].unlocked) {
            Scores.Instance.achievements [18].unlocked = true;
            EarnAchiev (18);
        } else if (distance >= 5000 && !Scores.Instance.achievements [19].unlocked) {
            Scores.Instance.achievements [19].unlocked = true;
            EarnAchiev (19);
        }
    }

    /// <summary>
    /// The popup shows the achievement's name and description and is destroyed after 2 seconds,
    /// like notifications.
    /// </summary>
    private void EarnAchiev (int index)
    {
        GameObject achievment = Instantiate (visualAchievment);
        achievment.transform.GetChild (0).GetComponent<Text> ().text = Scores.Instance.achievements [index].name;
        achievment.transform.GetChild (1).GetComponent<Text> ().text = Scores.Instance.achievements [index].description;
        achievment.transform.SetParent (EarningAchievment.transform);
        StartCoroutine (HideAchievment (achievment));
    }
    /// <summary>
    /// Fills a popup's title and description, plus the points value in child 0 of child 2. The
    /// scale is reset after parenting, as in ShowNotification.
    /// </summary>
    private void SetAchievmentInfo (int index, GameObject parent, GameObject achievment, string title, string description, int points)
    {
        achievment.transform.SetParent (parent.transform);
        achievment.transform.localScale = new Vector3 (1f, 1f, 1f);

        achievment.transform.GetChild (0).GetComponent<Text> ().text = title;
        achievment.transform.GetChild (1).GetComponent<Text> ().text = description;
        achievment.transform.GetChild (2).transform.GetChild (0).GetComponent<Text> ().text = points.ToString ();
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so a timeScale of 0 keeps the object alive until the game
    /// resumes.
    /// </summary>
    public IEnumerator HideAchievment (GameObject achievment)
    {
        yield return new WaitForSeconds (2f);
        Destroy (achievment);
    }

    /// <summary>
    /// Past distance 100, Heal is set whenever the rounded distance is a multiple of HealDistance;
    /// with 50, 150.2 rounds to 150 and triggers it. This method only ever sets Heal to true. With
    /// HealDistance 0 the float remainder is NaN and the test never passes.
    /// </summary>
    private void SetAid ()
    {
        if (distance > 100f) {
            if (Mathf.RoundToInt (distance) % HealDistance == 0f && !Heal) {
                Heal = true;
            }

        }
    }

    /// <summary>
    /// Shows the run's stats and saves achievements. The buy button stays visible only when 10 or
    /// fewer seconds remain.
    /// </summary>
    public void PausePressed ()
    {
        PausePanel.SetActive (true);
        PauseDistance.text = Mathf.RoundToInt (distance).ToString ();
        PauseMangoes.text = CurrentCollections.Instance.Mango.ToString ();
        PauseBananas.text = CurrentCollections.Instance.Banana.ToString ();
        Scores.Instance.SaveAchievement();

        if (timer > 10) {
            BuyOption.SetActive (false);
        }

        // With timeScale 0, FixedUpdate stops and Update sees a deltaTime of 0, so the timer
        // holds.
        Time.timeScale = 0;
    }

    public void PauseBack ()
    {
        PausePanel.SetActive (false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Takes 50 mangoes and 50 bananas from this run's counts, and the same from the saved totals,
    /// for 4 health capped at 20; health 18 becomes 20. On failure the dialog shows for 2 seconds
    /// of scaled time, so it stays up while paused.
    /// </summary>
    public void BuyHealth ()
    {
        if (CurrentCollections.Instance.Mango >= 50 && CurrentCollections.Instance.Banana >= 50) {
            player.health += 4;
            if (player.health > 20) {
                player.health = 20;
            }
            CurrentCollections.Instance.Mango -= 50;
            CurrentCollections.Instance.Banana -= 50;
            Scores.Instance.collectables.Mango -= 50;
            Scores.Instance.collectables.Banana -= 50;
            PauseBack ();
        } else {
            StartCoroutine(StopNotEnoughCollectableDialog ());
        }
    }

    /// <summary>
    /// Unlike BuyHealth, this checks and spends only the saved totals. It adds 30 seconds, so 5
    /// becomes 35, then resumes.
    /// </summary>
    public void Buy ()
    {
        if (Scores.Instance.collectables.Mango >= 50 && Scores.Instance.collectables.Banana >= 50) {
            timer += 30;
            PauseBack ();
            Scores.Instance.collectables.Mango -= 50;
            Scores.Instance.collectables.Banana -= 50;
        }
        else
        {
            StartCoroutine(StopNotEnoughCollectableDialog ());
        }
    }

    /// <summary>
    /// Runs every fixed step, so the game-over texts always hold the current distance and counts.
    /// The pause button is hidden on death, and only ReSpawn shows it again.
    /// </summary>
    private void ShowDead()
    {

        if (player.dead)
        {
            pauseButton.SetActive (false);
        }
        GameOverDistance.text = Mathf.RoundToInt (distance).ToString ();
        GameOverBananas.text = CurrentCollections.Instance.Banana.ToString ();
        GameOverMangoes.text = CurrentCollections.Instance.Mango.ToString ();

        TotalMango.text = Scores.Instance.collectables.Mango.ToString ();
        TotalBanana.text = Scores.Instance.collectables.Banana.ToString ();
        
        if (NewHighScore)
        {
            ShowNewHIghScore.SetActive(true);
        }
    }

    /// <summary>
    /// Revives for 200 of each from the saved totals. The dialog is shown here, and
    /// StopNotEnoughDialog only hides it.
    /// </summary>
    public void ReStartMango() {
        if (Scores.Instance.collectables.Mango >= 200 && Scores.Instance.collectables.Banana >= 200) {
            Scores.Instance.collectables.Mango -= 200;
            Scores.Instance.collectables.Banana -= 200;
            ReSpawn ();
        } else {
            notEnoughDialog.SetActive(true);
            StartCoroutine(StopNotEnoughDialog ());
        }
    }

    private IEnumerator StopNotEnoughDialog ()
    {
        yield return new WaitForSeconds (2f);
        notEnoughDialog.SetActive (false);
    }
    /// <summary>
    /// Unlike StopNotEnoughDialog, this shows the dialog itself before hiding it after the wait.
    /// </summary>
    private IEnumerator StopNotEnoughCollectableDialog ()
    {
        notEnoughCollectableDialog.SetActive (true);
        yield return new WaitForSeconds (2f);
        notEnoughCollectableDialog.SetActive (false);
    }
    /// <summary>
    /// A successful reward shows the AdOk panel, and the revive happens in AdOk. The player is
    /// still dead meanwhile, so HandleGameOver shows the game-over panel again on the next fixed
    /// step. When no ad is ready, a notice shows for 2 seconds.
    /// </summary>
    public void RestartAd()
    {
        if (AdManager.Instance.CheckReadyAd())
        {
            if (AdManager.Instance.ShowReward1())
            {
                AdOkPanel.SetActive (true);
                GameOverPanel.SetActive (false);
            }
            else
            {
            }
        }
        else 
        {
            noInternetDialog.SetActive (true);
            StartCoroutine (StopNoInternetDialog ());
        }
    }

    private IEnumerator StopNoInternetDialog ()
    {
        yield return new WaitForSeconds (2f);
        noInternetDialog.SetActive (false);
    }
    /// <summary>
    /// Respawns first, then asks AdManager to load another video.
    /// </summary>
    public void AdOk()
    {
        AdOkPanel.SetActive(false);
        ReSpawn();
        AdManager.Instance.LoadVideo();
    }

    /// <summary>
    /// Resets health, the death flags and ShowEndTimer so the timeout can fire again.
    /// </summary>
    private void ReSpawn ()
    {
        AdManager.Instance.ShowBanner ();
        pauseButton.SetActive (true);
        GameOverPanel.SetActive (false);
        player.health = 20f;
        player.dead = false;
        player.IsHurt = false;
        ShowEndTimer = true;
        // A 60-second floor keeps HandleGameOver from showing game over again straight away after
        // a revive with an empty timer; when it runs out too, the run ends again.
        if (timer < 60)
        {
            timer = 60;
        }

        // Where the player reappears depends on the situation. With a tiger, the player moves 12
        // right and 1 up and hor is forced to 1. With a battle, the player moves 3 up. Otherwise
        // the player moves 20 right and 7 up.
        if (TigerExist)
        {
            player.transform.position = new Vector3(player.transform.position.x+12f, player.transform.position.y+1f);
            player.GetComponent<Animator>().SetBool("dead", false);
            if (player.hor != 1f)
            {
                player.hor = 1f;
            }
        }
        else if (instance.isBattleExist)
        {
            player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 3f);
            player.GetComponent<Animator>().SetBool("dead", false);
        }
        else
        {

            player.transform.position = new Vector3(player.transform.position.x + 20f, player.transform.position.y + 7f);
            player.GetComponent<Animator>().SetBool("dead", false);
        }
    }
}
