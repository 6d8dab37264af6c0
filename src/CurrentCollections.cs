/*
 * Holds per-type collection counts and exposes itself as a singleton that is set only in Start, so
 * Instance is null until this object has started.
 */
using UnityEngine;

[System.Serializable]
public class CurrentCollections : MonoBehaviour{
    private static CurrentCollections instance;
    [SerializeField]
    private UnityEngine.UI.Text GameOverDistance;

    public int Mango;
    public int Banana;
    public int tiger;
    public int fox;
    public int Thug;
    public static CurrentCollections Instance {
        get { return instance; }
    }

    private GameController gc;

    void Start () {
        instance = this;
        gc = GameObject.FindObjectOfType<GameController>();
    }

    void Update () {
	}
    
}
