using UnityEngine;
using System;

// Manager class which keeps the saved totals, the settings and the achievements across scenes and game starts

public class Scores : MonoBehaviour
{
    static Scores instance;

    public static Scores Instance { get { return instance; } }

    //the saved fruit, kills, best distance and the touch setting
    public Collectables collectables = new Collectables();

    //one achievement for each goal in GameController.EarningAchievments, in the same order
    public Achievement[] achievements =
    {
        new Achievement("Runner", "Run 200 m"),
        new Achievement("Mango Picker", "Collect 200 mangoes"),
        new Achievement("Banana Picker", "Collect 300 bananas"),
        new Achievement("Learner", "Complete the tutorial"),
        new Achievement("Long Run", "Run 700 m"),
        new Achievement("Mango Hoard", "Collect 1000 mangoes"),
        new Achievement("Banana Hoard", "Collect 750 bananas"),
        new Achievement("Robber Beater", "Defeat 2 robbers"),
        new Achievement("Fox Beater", "Defeat 2 foxes"),
        new Achievement("Fighter", "Defeat 5 foxes and robbers"),
        new Achievement("Fox Hunter", "Defeat 5 foxes"),
        new Achievement("Robber Hunter", "Defeat 5 robbers"),
        new Achievement("Escape", "Escape a tiger"),
        new Achievement("Marathon", "Run 1200 m"),
        new Achievement("Tiger Tamer", "Escape 5 tigers"),
        new Achievement("Tiger Run", "Escape 8 tigers in one run"),
        new Achievement("Mango Run", "Collect 300 mangoes in one run"),
        new Achievement("Banana Run", "Collect 260 bananas in one run"),
        new Achievement("Explorer", "Run 2000 m"),
        new Achievement("Legend", "Run 5000 m")
    };

    public bool showTutorial = true;

    //the save key of GameController's collectables
    public string information = "information";

    /// <summary>
    /// True once scores have been saved, in this or an earlier start of the game.
    /// </summary>
    public static bool NotFirstTime { get { return PPserialization.Load("collectables") != null; } }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);

        object saved = PPserialization.Load("collectables");
        if (saved != null)
        {
            collectables = (Collectables)saved;
            showTutorial = (bool)PPserialization.Load("showTutorial");
        }
        saved = PPserialization.Load("achievements");
        if (saved != null)
        {
            achievements = (Achievement[])saved;
        }
    }

    // saves the collectables and the settings
    public void Save()
    {
        PPserialization.Save("collectables", collectables);
        PPserialization.Save("showTutorial", showTutorial);
    }

    public void SaveAchievement()
    {
        PPserialization.Save("achievements", achievements);
    }
}

//one goal of the game, unlocked once
[Serializable]
public class Achievement
{
    public string name;
    public string description;
    public bool unlocked;

    public Achievement(string name, string description)
    {
        this.name = name;
        this.description = description;
    }
}
