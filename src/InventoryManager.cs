using UnityEngine;

// Manager class which contains the information of all upgradables and to keep track of the chosen ated upgtadables


public class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so Instance is null until this component's Start has run.
    /// </summary>
    static InventoryManager instance;
    
    //holds the texture number for the lamp upgradables
    public int[] sprehes;

    //hold the texture number for the other customization item
    public int[] lamps;
    [SerializeField]
    public Inventory[] inventory;

    public static InventoryManager Instance { get { return instance; } }
    
    void Start()
    {
        instance = this;
        DontDestroyOnLoad(instance);
        LoadInventory();
    }

    //method for loading the value from PlayerPrefs

    public void LoadInventory()
    {
        // Only slots with saved data are replaced; the rest keep their inspector values.
        for (int i = 0; i < inventory.Length; i++)
        {
            if (PPserialization.Load("inventory" + i) != null)
            {
                inventory[i] = (Inventory)PPserialization.Load("inventory" + i);
            }
        }
    }

    // Save method that saves the data in Player Pref
    public void SaveInventory()
    {
        for (int i = 0; i < inventory.Length; i++)
        {
            // Each slot is stored under the key "inventory" plus its index, which LoadInventory
            // reads back.
            PPserialization.Save("inventory" + i, inventory[i]);
        }
    }

    

   
}
