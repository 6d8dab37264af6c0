/*
 * Exercises the game's rules through the GameTest base: Play starts a game, Run advances simulated
 * seconds, Click invokes a named method on a named object, and Obj, Text and Get read scene
 * objects, label text and private fields. Each test writes state straight into the controller,
 * player, saved counts or collections, runs a few frames so the game reacts, and then asserts on
 * what the UI, saved values or enemy show. DamageRuleTests.Arena builds a battle ground with one
 * enemy, and the enemy-state tests reuse it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>GameController's rules: the stage list, milestones, fog, the health bar and what fruit pays for.</summary>
public class GameControllerRuleTests : GameTest
{
    [Fact]
    public void StageListHasTheFirstEasyAndMediumBlocksAndWrapsFrom268To251()
    {
        Play();
        int[] s = Game.stages;
        // One 27-entry block repeated three times over stages 0 to 80; -1 marks a slot where
        // either 6 or 7 is accepted.
        int[] block = { 0, 1, 2, 3, 4, 5, 0, 1, 8, 2, 3, 4, -1, 0, 1, 5, 2, 3, 4, 0, 1, 8, 2, 3, 12, 4, -1 };
        for (int i = 0; i < 81; i++)
        {
            if (block[i % 27] < 0) Assert.InRange(s[i], 6, 7);
            else Assert.Equal(block[i % 27], s[i]);
        }
        // Eleven 17-stage blocks start at 81, 98, … 251; slot 6 is 3 only on an even index below
        // 251 (at 81, index 87 is odd, so 9 or 10), and slot 10 is 5 unless the index is 251 or
        // more or divisible by 3 (at 98, index 108 gives 11).
        for (int at = 81; at < 268; at += 17)
        {
            Assert.Equal(new[] { 0, 5, 1, 8, 2, 4 }, s.Skip(at).Take(6));
            if (at + 6 < 251 && (at + 6) % 2 == 0) Assert.Equal(3, s[at + 6]);
            else Assert.InRange(s[at + 6], 9, 10);
            Assert.Equal(new[] { 8, 12, 0 }, s.Skip(at + 7).Take(3));
            Assert.Equal(at + 10 < 251 && (at + 10) % 3 != 0 ? 5 : 11, s[at + 10]);
            Assert.Equal(1, s[at + 11]);
            Assert.InRange(s[at + 12], 6, 7);
            Assert.Equal(new[] { 2, 4, 3, 12 }, s.Skip(at + 13).Take(4));
        }

        // Pushing the index to 268 and allowing a spawn shows the wrap: one frame later the index
        // is 252 and the ground in use is stage 251's.
        Game.currentStageIndex = 268;
        GameController.CanSpawn = true;
        Run(0.02f);
        Assert.Equal(252, Game.currentStageIndex);
        Assert.Equal(s[251], Game.groundIndx);
    }

    [Fact]
    public void MilestonesAndTimeLimitsGrowAsTheRulesSay()
    {
        Play();
        // Milestones go 200, 450, 762, 1152 (gaps 250, 312, 390) and the limit 150, 165, 181, 199
        // seconds; the seconds are not zero-padded, so 181 shows as "3:1".
        Assert.Equal("0/200", Text("MileStoneText"));
        Assert.Equal("2:30", Text("Timer"));
        foreach (var (distance, milestone, timer) in new[] { (200f, "200/450", "2:45"), (450f, "450/762", "3:1"), (762f, "762/1152", "3:19") })
        {
            Game.distance = distance;
            Run(0.04f);
            Assert.Equal(milestone, Text("MileStoneText"));
            Assert.Equal(timer, Text("Timer"));
        }
    }

    [Fact]
    public void FogRisesAndFallsWithinEachWindowAfterTheFirst()
    {
        Play();
        Image fog = Obj("FogImage").GetComponent<Image>();
        // Alpha stays 0 at 300, climbs to 1 by 580 and returns to 0 by 700; 540 and 620 sit
        // halfway on either side.
        foreach (var (distance, alpha) in new[] { (300f, 0f), (540f, 0.5f), (580f, 1f), (620f, 0.5f), (700f, 0f) })
        {
            Game.distance = distance;
            Run(0.02f);
            Assert.Equal(alpha, fog.color.a, 3);
        }
    }

    [Fact]
    public void HealthBarIsGreenAtFiveAndRedAtFour()
    {
        Play();
        Image bar = Obj("Indicator").GetComponent<Image>();
        Player.health = 5f;
        Run(0.02f);
        // The bar's x scale is health over 20, so 5 gives 0.25.
        Assert.Equal(0.25f, bar.rectTransform.localScale.x);
        Assert.Equal(Color.green, bar.color);
        Player.health = 4f;
        Run(0.02f);
        Assert.Equal(Color.red, bar.color);
    }

    [Fact]
    public void ShortOfFruitBuyingAndRevivingShowTheirDialogs()
    {
        Play();
        // Pausing first is why time scale is 0 while the not-enough dialog is up.
        Click("GameController", "PausePressed");
        Saved.Mango = 50;
        Saved.Banana = 49;
        Click("GameController", "Buy");
        Assert.NotNull(Obj("NotEnoughCollectableDialog"));
        Assert.Equal(0f, Time.timeScale);
        // One mango short in the current run's collection leaves health and saved fruit untouched.
        CurrentCollections.Instance.Mango = 49;
        CurrentCollections.Instance.Banana = 50;
        Player.health = 10f;
        Click("GameController", "BuyHealth");
        Assert.Equal(10f, Player.health);
        Assert.Equal(50, Saved.Mango);
        Click("GameController", "PauseBack");
        // After resuming, 2.1 seconds is enough for the dialog to close itself.
        Run(2.1f);
        Assert.Null(Obj("NotEnoughCollectableDialog"));

        // Twenty damage from full health kills the player; reviving with one banana short must
        // leave them dead and the mango count unchanged.
        Player.StartCoroutine(Player.TakeDamage(20f));
        Saved.Mango = 200;
        Saved.Banana = 199;
        Click("GameController", "ReStartMango");
        Run(0.1f);
        Assert.NotNull(Obj("NotEnoughDialog"));
        Assert.True(Player.dead);
        Assert.Equal(200, Saved.Mango);
    }
}

public class InventoryRuleTests : GameTest
{
    [Fact]
    public void EqualCountsUnlockOneShortIsRefusedAndChoosingASphereLeavesTheLamps()
    {
        Inventory[] items = InventoryManager.Instance.inventory;
        Click("MenuController", "InventoryPressed");
        // One short on either fruit refuses the unlock; 80 of each unlocks and spends all 160.
        Saved.Mango = 79;
        Saved.Banana = 80;
        Click("Lamp4", "Pressed");
        Assert.False(items[4].IsUnlocked);
        Assert.Equal(79, Saved.Mango);
        Saved.Mango = 80;
        Click("Lamp4", "Pressed");
        Assert.True(items[4].IsUnlocked);
        Assert.Equal(0, Saved.Mango + Saved.Banana);

        // The third press on Lamp4 chooses it; the first Sphere1 press unlocks it with the 100 of
        // each and the second chooses it, and index 4 must stay chosen beside index 1.
        Click("Lamp4", "Pressed");
        Saved.Mango = Saved.Banana = 100;
        Click("Sphere1", "Pressed");
        Click("Sphere1", "Pressed");
        Assert.Equal(new[] { false, true, false, false, true, false }, items.Select(i => i.IsChosen));
    }
}

/// <summary>Health: aid kits, damage, death, and the swords of a battle.</summary>
public class DamageRuleTests : GameTest
{
    /// <summary>
    /// Moves ground 8 to x 200, activates it, lets a frame pass before SetBattle and another after
    /// so the spawned enemy exists to be found.
    /// </summary>
    internal static EnemyScript Arena()
    {
        Play();
        GameObject ground = Game.Grounds[8];
        ground.transform.position = new Vector3(200f, 0f);
        ground.SetActive(true);
        Run(0.02f);
        ground.GetComponent<GroundScript>().SetBattle();
        Run(0.02f);
        return Object.FindObjectOfType<EnemyScript>();
    }

    [Fact]
    public void AidKitHealsUpToTwentyAtMost()
    {
        Play();
        GameObject aid = Get<GameObject[]>(Game.Grounds[1].GetComponent<GroundScript>(), "Aids")[0];
        Player.health = 18f;
        // Healing from 18 must stop at 20 rather than reach 18 plus the kit's amount.
        PlaceNearPlayer(aid, 0f);
        Run(0.04f);
        Assert.Equal(20f, Player.health);
    }

    [Fact]
    public void DamageIsCutToAWholeNumberForThePlayerAndTheEnemy()
    {
        EnemyScript enemy = Arena();
        // 2.9 takes off 2, so 20 becomes 18; 8.9 takes off 8 from the enemy.
        Player.StartCoroutine(Player.TakeDamage(2.9f));
        Assert.Equal(18f, Player.health);
        enemy.StartCoroutine(enemy.TakeDamage(8.9f));
        Assert.Equal(16f, enemy.health);
    }

    [Fact]
    public void DeathKeepsABetterBestDistanceAndAddsTheRunToTheTotal()
    {
        Saved.HighestDistance = 500;
        Play();
        // Two seconds of forward movement gives a run well short of the 500 best.
        Click("Player", "Moveforward");
        Run(2f);
        int run = (int)Game.distance;
        Player.StartCoroutine(Player.TakeDamage(2f));
        // 2 then 18 brings health to exactly 0; the later hit after the 2.1-second wait checks
        // that a dead player's run is not added again.
        Player.StartCoroutine(Player.TakeDamage(18f));
        Run(2.1f);
        Player.StartCoroutine(Player.TakeDamage(2f));
        Run(0.1f);
        Assert.Equal(500, Saved.HighestDistance);
        Assert.Equal(run, Saved.distance);
        Assert.NotNull(Obj("GameOverPanel"));
        Assert.Null(Obj("NewHighScore"));
    }

    [Fact]
    public void AnEnemySwordHurtsOnceUnlessThePlayerBlocks()
    {
        EnemyScript enemy = Arena();
        // Disabling the enemy stops its own logic so the test alone switches the sword collider,
        // with the player 0.8 to its right.
        enemy.enabled = false;
        Player.transform.position = new Vector3(enemy.transform.position.x + 0.8f, 0f);
        Click("Player", "Block");
        enemy.AttackCollider.enabled = true;
        Run(0.04f);
        Assert.Equal(20f, Player.health);
        Assert.True(Player.BlockSound.isPlaying);

        enemy.AttackCollider.enabled = false;
        // After 0.6 seconds the block no longer holds, so the next touch costs 2; turning the
        // collider off and on 0.04 seconds later must not hurt again.
        Run(0.6f);
        enemy.AttackCollider.enabled = true;
        Run(0.04f);
        Assert.Equal(18f, Player.health);
        enemy.AttackCollider.enabled = false;
        Run(0.04f);
        enemy.AttackCollider.enabled = true;
        Run(0.04f);
        Assert.Equal(18f, Player.health);
    }
}

public class EnemyStateTests : GameTest
{
    /// <summary>
    /// Reads the private currentState field and returns its class name, which the tests compare as
    /// text.
    /// </summary>
    static string State(EnemyScript enemy) { return Get<IEnemyState>(enemy, "currentState").GetType().Name; }

    [Fact]
    public void EnemyGoesIdlePatrolRangedMeleeAsThePlayerComesNear()
    {
        EnemyScript enemy = DamageRuleTests.Arena();
        List<string> seen = new List<string> { State(enemy) };
        // Starting 12 units left of the enemy, the loop records each state change for at most 400
        // frames (8 seconds) and stops once Melee is seen.
        Player.transform.position = new Vector3(enemy.transform.position.x - 12f, 0f);
        for (int i = 0; i < 400 && seen.Last() != "Melee"; i++)
        {
            Run(0.02f);
            if (State(enemy) != seen.Last()) seen.Add(State(enemy));
        }
        Run(0.02f);
        Assert.Equal(new[] { "Idle", "Patrol", "Ranged", "Melee" }, seen);
        Assert.Equal(3f, enemy.AttackCoolDown);
    }

    [Fact]
    public void PatrollingEnemyTurnsAtAnEdge()
    {
        EnemyScript enemy = DamageRuleTests.Arena();
        // SpawnPoints[1] of the battle ground marks the edge the patrol should reach.
        GameObject wall = Get<GameObject[]>(Game.Grounds[8].GetComponent<GroundScript>(), "SpawnPoints")[1];
        enemy.ChangeState(new Patrol());
        Assert.Equal(Vector2.right, enemy.GetDirection());
        RunUntil(() => enemy.GetDirection().Equals(Vector2.left), 6f);
        float turnedAt = enemy.transform.position.x;
        // The turn must happen within one unit before the edge, then a second of walking must
        // cover more than 2 units back.
        Assert.InRange(turnedAt, wall.transform.position.x - 1f, wall.transform.position.x);
        Run(1f);
        Assert.True(enemy.transform.position.x < turnedAt - 2f);
    }
}

public class TouchInputsTests : GameTest
{
    [Fact]
    public void SwipesGiveTheirDirectionsAndOneReleaseCanGiveTwo()
    {
        Play();
        // A 100-pixel horizontal or 120-pixel vertical move counts, both together give two flags,
        // and 40 by 60 gives none.
        var swipes = new[]
        {
            (400f, 240f, 500f, 240f, SwipeDirection.Right), (400f, 240f, 300f, 240f, SwipeDirection.Left),
            (400f, 200f, 400f, 320f, SwipeDirection.Up), (400f, 320f, 400f, 200f, SwipeDirection.Down),
            (400f, 200f, 500f, 320f, SwipeDirection.Right | SwipeDirection.Up), (400f, 240f, 440f, 300f, SwipeDirection.none)
        };
        foreach (var (x1, y1, x2, y2, direction) in swipes)
        {
            Program.Swipe(new Vector3(x1, y1), new Vector3(x2, y2));
            Assert.Equal(direction, TouchInputs.Instance.Direction);
        }
        // Holding the button at x 400 for a frame makes the later 40-pixel swipe read as Right,
        // which only fits a measurement from 400 to 500, since 40 pixels alone is too short.
        Input.mousePosition = new Vector3(400f, 240f);
        Input.SetMouseButton(true);
        Engine.RunFrames(1);
        Program.Swipe(new Vector3(460f, 240f), new Vector3(500f, 240f));
        Assert.Equal(SwipeDirection.Right, TouchInputs.Instance.Direction);
    }
}

public class SavedDataRuleTests : GameTest
{
    [Fact]
    public void PPserializationRoundTripsThroughThePrefsFileAndAMissingKeyIsNull()
    {
        PPserialization.Save("item", new Inventory { MangoToUnlock = 7, IsLamp = true });
        // Pointing the prefs at the test's file before loading shows the value went through that
        // file.
        PlayerPrefs.FilePath = prefs;
        Inventory back = (Inventory)PPserialization.Load("item");
        Assert.Equal(7, back.MangoToUnlock);
        Assert.True(back.IsLamp);
        Assert.Null(PPserialization.Load("missing"));
    }

    [Fact]
    public void WithEveryGoalMetOneAchievementUnlocksAStepInOrderAndNoneTwice()
    {
        Play();
        Tutorial.CompletedTutorial = true;
        try
        {
            Game.distance = 5000f;
            Saved.Mango = 1000;
            Saved.Banana = 750;
            Saved.fox = Saved.robber = Saved.tiger = 5;
            CurrentCollections.Instance.tiger = 8;
            CurrentCollections.Instance.Mango = 300;
            CurrentCollections.Instance.Banana = 260;
            Achievement[] all = Scores.Instance.achievements;
            // With every goal met, each 0.02-second frame must unlock exactly one more achievement
            // in list order, never skipping ahead.
            for (int step = 1; step <= 20; step++)
            {
                Run(0.02f);
                Assert.Equal(Enumerable.Range(0, 20).Select(i => i < step), all.Select(a => a.unlocked));
            }
            // After the popup's time runs out no achievement clone may remain, showing none was
            // shown a second time.
            Run(2.1f);
            Run(0.1f);
            Assert.Null(Obj("Achievement(Clone)"));
        }
        finally
        {
            // Restoring the static tutorial flag keeps it from leaking into other tests.
            Tutorial.CompletedTutorial = false;
        }
    }
}
