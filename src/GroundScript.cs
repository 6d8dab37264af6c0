/*
 * A pooled ground tile. After Start finds the player, main camera and LeftEnd object, SetObstacles
 * arms it by kind: battle and tiger tiles switch on their Trigger when the matching flag is true,
 * collection tiles put one collectable at spawn point 0, and plain tiles activate one collectable
 * and one obstacle. SetBattle and EndBattle pin and release the camera between spawn points 1 and
 * 2. Each physics step the tile retires itself once the player is far enough past it.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GroundScript : MonoBehaviour
{
 
    [SerializeField] float DistanceFromPlayer;
    /// <summary>
    /// Player x minus tile x from the last physics step; it is positive once the player is to the
    /// right of the tile.
    /// </summary>
    [SerializeField] float Dist;
    [SerializeField] PlayerController player;
    public bool IsBattleGround;
    public bool IsTigerGround;
    public bool IsCollectionGround;
    public bool isRope;
    public bool isHole;
    public Camera cam;
    [SerializeField] GameObject Trigger;
    [SerializeField] GameObject[] Obstacles;
    [SerializeField] GameObject[] Collectables;
    [SerializeField] GameObject[] Aids;
    [SerializeField] GameObject[] enemy;
    [SerializeField] GameObject[] SpawnPoints;
    public Transform rope;
    int ObstaclePos;
    int collectablePos;
    [SerializeField]  GameObject left;

    [SerializeField] int ObstacleIndex;
    [SerializeField] int CollectableIndex;

    void Start()
    {
        left = GameObject.FindGameObjectWithTag("LeftEnd");

        ObstacleIndex = 0;
        cam = Camera.main;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>(); 
    }

    // A reused battle tile comes back unarmed; SetObstacles arms it when a battle is due.
    private void OnEnable()
    {
        if (IsBattleGround)
        {
            Trigger.SetActive(false);
        }
    }

    /// <summary>
    /// The kind flags are checked in order: battle, then tiger, then collection, otherwise plain. A
    /// tile only acts as the first kind that matches, and a battle or tiger tile whose flag is
    /// false spawns nothing.
    /// </summary>
    public void SetObstacles(bool battle,bool timeForTiger)
    {
        if (IsBattleGround) // If The Ground is a Battle Ground, activate the battle when one is due
        {
         
            if (battle)
            {
                Battle();
            }
        }
        
        else if (IsTigerGround)
        {
            if (timeForTiger)
            {
                Battle();
            }
        }
        
        else if (IsCollectionGround)  // If its A Collection Ground ,Spawn a Collectable at the Start
        {

            SpawnCollectableAtFoodcourt();
            if (isRope)
            {
                // Shifts the rope 5 units right and 1 down from its current local position; the
                // two-argument Vector3 also sets its local z to 0.
                rope.transform.localPosition = new Vector3(rope.transform.localPosition.x + 5f, rope.transform.localPosition.y - 1f);
            }
            if (isHole)
            {
                GameController.instance.isHoleExist = true;
            }

        }
        else
        {
            SpawnCollectables();
            SpawnObjects();
        }
      
    }

    public void Battle()
    {
        Trigger.SetActive(true);
    }

    private void FixedUpdate()
    {
        // Example: with the tile at x 55, the player at x 100 and DistanceFromPlayer at 40, Dist
        // is 45, so the tile retires this step.
        Dist = player.transform.position.x - transform.position.x;

        

        if (Dist > DistanceFromPlayer)
        {
            StartCoroutine(Destroy());
        }
    }

    /// <summary>
    /// The code before the yield runs inside the StartCoroutine call, so the flags after
    /// SetActive(false) are still set. Once the tile is inactive, FixedUpdate stops, so this runs
    /// once per activation.
    /// </summary>
    IEnumerator Destroy()
    {
       
        gameObject.SetActive(false);
        GameController.CanSpawn = true;
        if (isHole)
        {
            GameController.instance.isHoleExist = false;
        }
        yield return null;
    }

    /// <summary>
    /// Picks one enemy uniformly, because the int Random.Range excludes its upper bound. It places
    /// the enemy at spawn point 0 and hands it this tile. A fox also halts the player, shows the
    /// fox-wonder image and restarts the fox's first clip.
    /// </summary>
    public void SetBattle()
    {
        SpawnPoints[1].SetActive(true);
        SpawnPoints[2].SetActive(true);

        int e = Random.Range(0, enemy.Length);
            enemy[e].SetActive(true);
        if (enemy[e].GetComponent<EnemyScript>().IsFox)
        {
            player.hor = 0;
            StartCoroutine(player.FoxWonder());
            enemy[e].GetComponent<EnemyScript>().source.clip = enemy[e].GetComponent<EnemyScript>().audios[0];
            enemy[e].GetComponent<EnemyScript>().source.Stop();
            enemy[e].GetComponent<EnemyScript>().source.Play();

        }
        enemy[e].transform.position = SpawnPoints[0].transform.position;
        enemy[e].gameObject.GetComponent<EnemyScript>().ground = this;

        // Example: with spawn point 1 at x 30, spawn point 2 at x 10 and a threshold of 2, xMax
        // becomes 32 and xMin becomes 8.
        cam.GetComponent<CameraScript>().BattleCam = true;

       
        left.SetActive(false);
        cam.GetComponent<CameraScript>().xMax = SpawnPoints[1].transform.position.x + cam.GetComponent<CameraScript>().thresHold;
        cam.GetComponent<CameraScript>().xMin = SpawnPoints[2].transform.position.x - cam.GetComponent<CameraScript>().thresHold;

    }

    public void EndBattle()
    {
        // LeftEnd comes back only if the player is more than 2 units to its right; the camera mode
        // and the arena points are switched off either way.
        if (player.transform.position.x - left.transform.position.x >2f)
        {
            left.SetActive(true);
        }
        cam.GetComponent<CameraScript>().BattleCam = false;
        SpawnPoints[1].SetActive(false);
        SpawnPoints[2].SetActive(false);
    }

    public void SpawnObjects()
    {

        int obstacleCount = Obstacles.Length;
        // Easy stages draw only from the first EASY_OBSTACLE_COUNT obstacles and use only spawn
        // points 0 and 1. Later stages use every obstacle and points 0 to 2.
        if (GameController.instance.currentStageIndex < GameController.instance.EASY_LEVEL_STAGENUM) // If its a easy level , spawn  easy level obstacles
        {
            obstacleCount = GameController.instance.EASY_OBSTACLE_COUNT;
            ObstaclePos = Random.Range(0, 2);
            ObstacleIndex = Random.Range(0, obstacleCount);

        }
        else // If its  not an easy level , Spawn all obstacles
        {
            ObstaclePos = Random.Range(0,3);
            ObstacleIndex = Random.Range(0, obstacleCount);
        }

        //below the medium level, avoid an already active obstacle and an upper obstacle during a tiger chase
        if (GameController.instance.currentStageIndex < GameController.instance.MEDIUM_LEVEL_STAGENUM)
        {
            // Rerolls in the first pick's range. This loop only ends when some obstacle
            // there is inactive and, during a tiger chase, not tagged UpperObstacle; if none
            // qualifies it never exits.
            while (Obstacles[ObstacleIndex].activeInHierarchy || GameController.instance.TigerExist && Obstacles[ObstacleIndex].gameObject.tag == "UpperObstacle")
            {
                ObstacleIndex = Random.Range(0, obstacleCount);
            }
        }
       

        // From the medium stage on there is no reroll, so an obstacle that is already active can
        // be picked and moved here.
        Obstacles[ObstacleIndex].transform.position = SpawnPoints[ObstaclePos].transform.position;
        Obstacles[ObstacleIndex].SetActive(true);

     
    }

    public void SpawnCollectables()
    {
         collectablePos = Random.Range(0,3);
        CollectableIndex = Random.Range(0, Collectables.Length);
        int aid = Random.Range(0, Aids.Length);

        // Rerolls until an inactive collectable is drawn, so the loop keeps running while every
        // collectable is active.
        while (Collectables[CollectableIndex].activeInHierarchy)
        {
            CollectableIndex = Random.Range(0, Collectables.Length);
        }

        // spawn a first aid kit when the health is decreased
        if (GameController.instance.distance != 0 && GameController.instance.Heal && !Aids[aid].activeSelf)
        {
            GameController.instance.Heal = false;
            Aids[aid].transform.position = new Vector2(SpawnPoints[1].transform.position.x + 20f, Aids[aid].transform.position.y);
            Aids[aid].SetActive(true);
        }

        Collectables[CollectableIndex].transform.position = SpawnPoints[collectablePos].transform.position;
        Collectables[CollectableIndex].SetActive(true);
    }

    /// <summary>
    /// This always uses spawn point 0 and does not check whether the drawn collectable is already
    /// active.
    /// </summary>
    public void SpawnCollectableAtFoodcourt()
    {
        collectablePos = 0;
        CollectableIndex = Random.Range(0, Collectables.Length);

        Collectables[CollectableIndex].transform.position = SpawnPoints[collectablePos].transform.position;
        Collectables[CollectableIndex].SetActive(true);
    }


}
