// The jungle scene: the player, grounds 0 to 12 for GameController's stage list, the background, the HUD
// and the panels, made in code as the scene file would hold them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    const float GroundLength = 40f;

    static GameObject prefabs;
    static List<AudioSource> audios;
    static PlayerController player;
    static GameObject tiger;

    static void BuildJungle()
    {
        audios = new List<AudioSource>();
        prefabs = Make("Prefabs", null, 0f, 0f, false);
        GameObject camera = Make("MainCamera", null, 5f, 3f, true, "MainCamera");
        camera.AddComponent<Camera>();
        Set(camera.AddComponent<CameraScript>(), "thresHold", 4f);
        Sound(camera, audios);

        player = BuildPlayer();
        tiger = BuildTiger();

        GameObject[] grounds = new GameObject[13];
        for (int i = 0; i < grounds.Length; i++)
        {
            bool plain = i <= 5 || i == 12;
            grounds[i] = plain ? PlainGround(i) : i == 6 || i == 7 ? TigerGround(i) : i == 8 || i == 11 ? BattleGround(i) : CollectionGround(i);
            grounds[i].transform.position = new Vector3(i < 2 ? i * GroundLength : -1000f, 0f);
            grounds[i].SetActive(i < 2);
        }

        GameObject[] tiles = new GameObject[3];
        for (int i = 0; i < tiles.Length; i++)
        {
            tiles[i] = Make("Background" + i, null, i * GroundLength, 0f);
            Set(tiles[i].AddComponent<BackGroundScrollScript>(), "distanceFromPlayer", GroundLength + 5f);
            Make("TileEnd", tiles[i], GroundLength, 0f);
        }
        TreeManager trees = Make("TreeManager").AddComponent<TreeManager>();
        Set(trees, "NextTreePoint", Make("NextTreePoint", camera, 25f, 0f).transform);
        Set(trees, "LayerOneTrees", Trees("TreeLayerOne", true, 2f));
        Set(trees, "LayerThreeTrees", Trees("TreeLayerThree", false, 4f));
        Set(Make("Bird0", null, 30f, 8f).AddComponent<BirdScript>(), "FlySpeed", 3f);
        Set(Make("Bird1", null, 70f, 9f).AddComponent<BirdScript>(), "FlySpeed", 2f);
        GameObject left = Make("LeftEnd", null, -15f, 0f, true, "LeftEnd");
        left.AddComponent<LeftCornerScript>();
        Make("EnemyShelter", null, -1000f, 0f);

        GameObject canvas = Ui("Canvas", null);
        GameObject gc = Make("GameController", null, 0f, 0f, true, "GameController");
        GameController controller = gc.AddComponent<GameController>();
        gc.AddComponent<CurrentCollections>();
        gc.AddComponent<TouchInputs>();
        CombatTextManager combat = gc.AddComponent<CombatTextManager>();
        GameObject text = Ui("CombatText", prefabs, true, typeof(Text), typeof(CombatText));
        combat.TextPrefab = text;
        combat.canvasTransform = canvas.GetComponent<RectTransform>();
        combat.speed = 40f;
        combat.direction = new Vector3(0f, 1f, 0f);
        combat.FadeTime = 1f;

        BuildHud(canvas, controller);
        controller.Grounds = grounds;
        Set(controller, "BackGround", tiles[2]);
        Set(controller, "nextGroundPoint", Make("NextGroundPoint", null, 2 * GroundLength, 0f).transform);
        Set(controller, "player", player);
        Set(controller, "leftPoint", left);
        Set(controller, "HealDistance", 50f);
        Set(controller, "Spheres", Accessories("Sphere", 0));
        Set(controller, "Huricans", Accessories("Lamp", 3));
        controller.AllAudios = audios.ToArray();
    }

    static PlayerController BuildPlayer()
    {
        GameObject go = Make("Player", null, 5f, 0f, true, "Player");
        AudioSource running = Sound(go, audios);
        PlayerController p = go.AddComponent<PlayerController>();
        go.AddComponent<Rigidbody2D>().gravityScale = 3f;
        Box(go, 1f, 2f, false, 0f, 1f);
        Animator anim = go.AddComponent<Animator>();
        anim.AddState(null, 0f, new AnimationUtilities { Audio = running.clip });
        anim.AddState("attack", 0.4f, new LandBehaviuor(), "MeleeAttack", "PlayAttackAudio");
        go.AddComponent<TouchControl>().enabled = false;
        foreach (string sound in new[] { "JumpSound", "HurtSound", "SlideSound", "BreathingSound", "DieSound", "AttackSound", "BlockSound", "BellSound" })
            Set(p, sound, Sound(go, audios));

        GameObject model = Make("Model", go);
        Make("Body", model).AddComponent<SkinnedMeshRenderer>();
        Make("Head", model, 0f, 1.5f).AddComponent<SkinnedMeshRenderer>();
        GameObject sword = Make("Sword", go, 0f, 0f, true, "PlayerSword");
        sword.AddComponent<KnifeScript>().ReduceAmount = 4f;
        BoxCollider2D blade = Box(sword, 1.2f, 1f, true, 0.9f, 1f);
        blade.enabled = false;
        Set(p, "groundPoints", new[] { Make("FootL", go, -0.4f, 0f).transform, Make("FootR", go, 0.4f, 0f).transform });
        Set(p, "groundRadius", 0.1f);
        Set(p, "ground", (LayerMask)(1 << GroundLayer));
        Set(p, "walkSpeed", 6f);
        Set(p, "facingRight", true);
        p.health = 20f;
        p.jumpForce = 650f;
        p.AttackCollider = blade;
        p.WonderImage = Label("Wonder", go, "!").gameObject;
        p.FoxWonderImage = Label("FoxWonder", go, "?!").gameObject;
        p.WonderImage.SetActive(false);
        p.FoxWonderImage.SetActive(false);
        p.BlockSplash = Make("BlockSplash", go, 0.8f, 1f, false);
        p.AttackSplash = Make("AttackSplash", go, 0f, 1f, false);
        return p;
    }

    static GameObject[] Accessories(string name, int first)
    {
        GameObject[] items = new GameObject[3];
        for (int i = 0; i < 3; i++) items[i] = Make(name + (first + i), player.gameObject, 0f, 1f, false);
        return items;
    }

    static GameObject[] Trees(string name, bool layerOne, float y)
    {
        GameObject[] trees = new GameObject[3];
        for (int i = 0; i < trees.Length; i++)
        {
            trees[i] = Make(name + i, null, 10f + 20f * i, y, i < 2);
            TreeDisableScript tree = trees[i].AddComponent<TreeDisableScript>();
            Set(Set(tree, "DistanceFromPlayer", 20f), "LayerOne", layerOne);
        }
        return trees;
    }

    static GroundScript Ground(int index, out GameObject go)
    {
        go = Make("Ground" + index);
        go.layer = GroundLayer;
        Box(go, GroundLength, 2f, false, GroundLength / 2f, -1f);
        Make("End", go, GroundLength, 0f);
        GroundScript ground = go.AddComponent<GroundScript>();
        // kept until it is behind the left edge (GameController.LEFT_DISTANCE, 20), with 5 to spare
        Set(ground, "DistanceFromPlayer", GroundLength + 20f + 5f);
        return ground;
    }

    static GameObject[] Points(GameObject ground, params float[] xs)
    {
        GameObject[] points = new GameObject[xs.Length];
        for (int i = 0; i < xs.Length; i++) points[i] = Make("SpawnPoint" + i, ground, xs[i], 0f);
        return points;
    }

    static GameObject PlainGround(int index)
    {
        GroundScript ground = Ground(index, out GameObject go);
        Set(ground, "SpawnPoints", Points(go, 10f, 20f, 30f));
        Set(ground, "Obstacles", new[] { Snake(go), FallenLog(go), Bridge(go), Monkey(go), FallingTree(go) });
        Set(ground, "Collectables", Fruit(go, 3));
        GameObject aid = Make("AidKit", go, 0f, 1f, false);
        Box(aid, 1f, 1f, true);
        Sound(aid);
        aid.AddComponent<SpriteRenderer>();
        Set(aid.AddComponent<AidScript>(), "color", Color.green).index = 1;
        Set(ground, "Aids", new[] { aid });
        return go;
    }

    static GameObject[] Fruit(GameObject ground, int holders)
    {
        GameObject[] result = new GameObject[holders];
        for (int h = 0; h < holders; h++)
        {
            result[h] = Make("Fruit" + h, ground, 0f, 0f, false);
            Set(result[h].AddComponent<CollectableHolder>(), "DistanceFromPlayer", 10f);
            for (int i = 0; i < 3; i++)
            {
                int kind = (h + i) % 2 + 1;
                GameObject fruit = Make(kind == 1 ? "Mango" : "Banana", result[h], 1.5f * i, 1f);
                Box(fruit, 0.6f, 0.6f, true);
                Sound(fruit);
                fruit.AddComponent<SpriteRenderer>();
                Set(fruit.AddComponent<Collectable>(), "color", Color.white).index = kind;
            }
        }
        return result;
    }

    static GameObject Snake(GameObject ground)
    {
        GameObject go = Make("Snake", ground, 0f, 0f, false);
        go.AddComponent<Animator>();
        Box(go, 2f, 1f, true, 0f, 0.5f);
        Set(go.AddComponent<SnakeScript>(), "DistanceFromPlayer", 30f);
        return go;
    }

    static GameObject FallenLog(GameObject ground)
    {
        GameObject log = Make("Log", prefabs);
        log.AddComponent<Rigidbody2D>();
        Box(log, 3f, 0.5f, false, 0f, 0.25f);
        GameObject go = Make("FallenLog", ground, 0f, 0f, false);
        Make("LogPoint", go, 2f, 6f);
        go.AddComponent<Animator>();
        Box(go, 2f, 4f, true, 0f, 2f);
        Set(Set(go.AddComponent<FallenLogScript>(), "DistanceFromPlayer", 30f), "log", log);
        return go;
    }

    static GameObject Bridge(GameObject ground)
    {
        GameObject go = Make("Bridge", ground, 0f, 0f, false);
        go.AddComponent<Animator>();
        Box(go, 4f, 1f, true, 0f, 0.5f);
        go.AddComponent<BridgeScript>();
        return go;
    }

    static GameObject Monkey(GameObject ground)
    {
        GameObject coconut = Make("Coconut", prefabs);
        coconut.AddComponent<Rigidbody2D>();
        Box(coconut, 0.5f, 0.5f, true);
        Set(Set(coconut.AddComponent<CoconutScript>(), "ReduceAmount", 2f), "attackForce", 150f);
        GameObject go = Make("Monkey", ground, 0f, 0f, false);
        Make("Hand", go, 0f, 5f);
        go.AddComponent<Animator>();
        MonkeyScript monkey = go.AddComponent<MonkeyScript>();
        Set(Set(Set(monkey, "coconut", coconut), "timeToThrow", 2f), "ThrowForce", 150f);
        return go;
    }

    static GameObject FallingTree(GameObject ground)
    {
        GameObject go = Make("FallingTree", ground, 0f, 0f, false);
        go.AddComponent<Animator>().AddState("fall", 1f, null, "Animate");
        go.AddComponent<TreeSound>();
        Sound(go, audios);
        GameObject trigger = Make("TreeTrigger", go, -3f, 0f);
        Box(trigger, 2f, 4f, true, 0f, 2f);
        trigger.AddComponent<TreeTrigger>();
        return go;
    }

    static GameObject BattleGround(int index)
    {
        GroundScript ground = Ground(index, out GameObject go);
        ground.IsBattleGround = true;
        GameObject trigger = Make("BattleTrigger", go, 8f, 0f, false);
        Box(trigger, 1f, 4f, true, 0f, 2f);
        trigger.AddComponent<BattleGroundTrigger>();
        Set(ground, "Trigger", trigger);
        GameObject[] points = Points(go, 24f, 34f, 4f);
        for (int i = 1; i < 3; i++)
        {
            points[i].tag = "Edge";
            Box(points[i], 0.5f, 6f, true, 0f, 3f);
            points[i].SetActive(false);
        }
        Set(ground, "SpawnPoints", points);
        Set(ground, "enemy", new[] { Enemy(go, "Fox", true), Enemy(go, "Robber", false) });
        return go;
    }

    static GameObject Enemy(GameObject ground, string name, bool fox)
    {
        GameObject go = Make(name, ground, 24f, 0f, false, "Enemy");
        Animator anim = go.AddComponent<Animator>();
        anim.AddState("attack", 0.4f, new LandBehaviuor(), "MeleeAttack");
        go.AddComponent<Rigidbody2D>();
        Box(go, 1f, 2f, false, 0f, 1f);
        Set(go.AddComponent<IgnoreCollision>(), "col", player.GetComponent<Collider2D>());
        EnemyScript enemy = go.AddComponent<EnemyScript>();
        enemy.source = Sound(go, audios);
        enemy.HurtSound = Sound(go, audios);
        enemy.DieSound = Sound(go, audios);
        enemy.audios = new[] { new AudioClip { name = name + " call" } };
        enemy.IsFox = fox;
        enemy.IsRobber = !fox;
        enemy.AttackCoolDown = 1f;
        GameObject sight = Make("Sight", go);
        Box(sight, 30f, 3f, true, 0f, 1.5f);
        Set(sight.AddComponent<EnemySight>(), "enemy", enemy);
        GameObject sword = Make("Sword", go, 0f, 0f, true, "EnemySword");
        sword.AddComponent<KnifeScript>().ReduceAmount = 2f;
        enemy.AttackCollider = Box(sword, 1f, 1f, true, 0.8f, 1f);
        enemy.AttackCollider.enabled = false;
        Image bar = Ui(name + "HealthBar", go, true, typeof(Image)).GetComponent<Image>();
        Set(Set(Set(enemy, "MaxHealth", 24), "meleeRange", 1.5f), "HealthBar", bar);
        Set(Set(enemy, "walkSpeed", 2.5f), "facingRight", true);
        return go;
    }

    static GameObject TigerGround(int index)
    {
        GroundScript ground = Ground(index, out GameObject go);
        ground.IsTigerGround = true;
        Make("TigerSpawn", go, 2f, 0f);
        GameObject trigger = Make("TigerTrigger", go, 20f, 0f, false);
        Box(trigger, 1f, 6f, true, 0f, 3f);
        if (index == 6) trigger.AddComponent<TigerTriggerScript>().tiger = tiger;
        else
        {
            TigerTriggerSTealth stealth = trigger.AddComponent<TigerTriggerSTealth>();
            stealth.tiger = tiger;
            stealth.player = player;
        }
        Set(ground, "Trigger", trigger);
        return go;
    }

    static GameObject BuildTiger()
    {
        GameObject go = Make("Tiger", null, 0f, 0f, false);
        TigerScript script = go.AddComponent<TigerScript>();
        Box(go, 2f, 1.5f, false, 0f, 0.75f);
        Set(go.AddComponent<IgnoreCollision>(), "col", player.GetComponent<Collider2D>());
        go.AddComponent<Rigidbody2D>();
        Animator anim = go.AddComponent<Animator>();
        script.audioSource = Sound(go, audios);
        script.audios = new[] { new AudioClip { name = "roar" }, new AudioClip { name = "pounce" } };
        script.facingRight = true;
        Set(script, "groundPoints", new[] { Make("TigerFeet", go).transform });
        Set(script, "ground", (LayerMask)(1 << GroundLayer));
        Set(Set(script, "groundRadius", 0.1f), "MileeRange", 2f);
        GameObject sight = Make("TigerSight", go);
        Box(sight, 12f, 4f, true, 0f, 2f);
        sight.AddComponent<TigerSightScript>();
        GameObject show = Make("ShowTiger", go);
        Box(show, 1f, 3f, true, 1f, 1.5f);
        Set(show.AddComponent<ShowTigerScript>(), "anim", anim);
        GameObject claw = Make("Claw", go);
        Box(claw, 1f, 1f, true, 1.2f, 0.75f);
        Set(Set(claw.AddComponent<TigerClawScript>(), "ReduceAmount", 2f), "attackForce", 150f);
        GameObject eye = Make("TigerEye", go);
        Box(eye, 0.5f, 0.5f, true, 1f, 1.2f);
        eye.AddComponent<TigerEye>();
        return go;
    }

    static GameObject CollectionGround(int index)
    {
        GroundScript ground = Ground(index, out GameObject go);
        ground.IsCollectionGround = true;
        Set(ground, "SpawnPoints", Points(go, 20f));
        Set(ground, "Collectables", Fruit(go, 2));
        if (index == 9)
        {
            ground.isRope = true;
            ground.rope = Make("Rope", go, 10f, 6f).transform;
        }
        else
        {
            ground.isHole = true;
            Make("Hole", go, 30f, 0f);
        }
        return go;
    }
}
