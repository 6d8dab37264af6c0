/*
 * Recycles background trees. TreeDisableScript sets a static flag when a tree drops behind the
 * player. Update then reactivates one inactive tree of that layer at NextTreePoint's x. Each tree
 * keeps its own y and z.
 */
using UnityEngine;

public class TreeManager : MonoBehaviour {
    [SerializeField] GameObject[] LayerOneTrees;
    [SerializeField] GameObject[] LayerThreeTrees;
    [SerializeField] Transform NextTreePoint;
    /// <summary>
    /// These are bool requests, so two trees of one layer going off in the same frame yield only
    /// one respawn.
    /// </summary>
    public static bool LayerOneCanSpawn;
    public static bool LayerThreeCanSpawn;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(LayerOneCanSpawn)
        {
            SpawnLayerOne();
        }

        if (LayerThreeCanSpawn)
        {
            SpawnLayerThree();
        }
	}

    void SpawnLayerOne()
    {
        while(true)
        {
            // Random.Range with ints excludes the upper bound, so index stays within the array.
            int index = Random.Range(0, LayerOneTrees.Length);

            // The loop ends only when it draws an inactive tree, so the layer must hold at least
            // one.
            if(!LayerOneTrees[index].activeSelf)
            {
                LayerOneTrees[index].transform.position = new Vector3(NextTreePoint.position.x, LayerOneTrees[index].transform.position.y, LayerOneTrees[index].transform.position.z);
                LayerOneTrees[index].SetActive(true);
                break;
            }
        }

        // Cleared only after a tree is placed, so each request spawns exactly one tree.
        LayerOneCanSpawn = false;
    }

    void SpawnLayerThree()
    {
        while (true)
        {
            int index = Random.Range(0, LayerThreeTrees.Length);

            if (!LayerThreeTrees[index].activeSelf)
            {
                LayerThreeTrees[index].transform.position = new Vector3(NextTreePoint.position.x, LayerThreeTrees[index].transform.position.y, LayerThreeTrees[index].transform.position.z);
                LayerThreeTrees[index].SetActive(true);
                break;
            }
        }

        LayerThreeCanSpawn = false;
    }
}
