using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoresAndEnemyTests
{
    public ScoresAndEnemyTests()
    {
        Engine.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "jungle-tests", Path.GetRandomFileName() + ".json");
    }

    static T Set<T>(T target, string field, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return target; }
        }
        throw new System.ArgumentException(field);
    }

    [Fact]
    public void ScoresSavedAreLoadedByTheNextStart()
    {
        Engine.RegisterScene("scores", () => new GameObject("Scores", typeof(Scores)));
        UnityEngine.SceneManagement.SceneManager.LoadScene("scores");
        Engine.RunFrames(1);
        Assert.False(Scores.NotFirstTime);
        Scores.Instance.collectables.Mango = 12;
        Scores.Instance.collectables.touch = true;
        Scores.Instance.showTutorial = false;
        Scores.Instance.achievements[4].unlocked = true;
        Scores.Instance.Save();
        Scores.Instance.SaveAchievement();

        string file = PlayerPrefs.FilePath;
        Engine.Reset();
        PlayerPrefs.FilePath = file;
        UnityEngine.SceneManagement.SceneManager.LoadScene("scores");
        Engine.RunFrames(1);
        Assert.True(Scores.NotFirstTime);
        Assert.Equal(12, Scores.Instance.collectables.Mango);
        Assert.True(Scores.Instance.collectables.touch);
        Assert.False(Scores.Instance.showTutorial);
        Assert.True(Scores.Instance.achievements[4].unlocked);
        Assert.Equal(20, Scores.Instance.achievements.Length);
    }

    [Fact]
    public void EnemyGoesFromIdleThroughPatrolAndRangedToMeleeAsItsTargetComesNear()
    {
        EnemyScript enemy = null;
        GameObject target = null;
        Engine.RegisterScene("enemy", () =>
        {
            target = new GameObject("Target");
            target.transform.position = new Vector3(10f, 0f);
            GameObject go = new GameObject("Fox", typeof(Animator));
            GameObject bar = new GameObject("Bar", typeof(RectTransform), typeof(Image));
            enemy = go.AddComponent<EnemyScript>();
            Set(Set(Set(Set(enemy, "MaxHealth", 10), "meleeRange", 1.5f), "walkSpeed", 3f), "HealthBar", bar.GetComponent<Image>());
            Set(enemy, "facingRight", true);
        });
        UnityEngine.SceneManagement.SceneManager.LoadScene("enemy");
        Engine.RunFrames(2);
        var seen = new System.Collections.Generic.List<string>();
        System.Action note = () =>
        {
            string state = typeof(EnemyScript).GetField("currentState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(enemy).GetType().Name;
            if (seen.Count == 0 || seen[seen.Count - 1] != state) seen.Add(state);
        };
        note();
        enemy.Target = target;
        for (int i = 0; i < 300 && !seen.Contains("Melee"); i++)
        {
            Engine.RunFrames(1);
            note();
        }
        Engine.RunFrames(1);
        Assert.Equal(new[] { "Idle", "Patrol", "Ranged", "Melee" }, seen);
        Assert.True(Vector2.Distance(enemy.transform.position, target.transform.position) <= 1.5f);
        Assert.True(enemy.anim.GetBool("attack"));
    }
}
