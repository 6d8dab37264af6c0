/*
 * Drives one inventory slot's button. Each frame it reads the slot at Index from InventoryManager
 * and shows either the unlock cost or the choose state. On press it either spends Mango and Banana
 * from Scores to unlock the slot, or marks it chosen within its sphere or lamp group.
 */
using UnityEngine;
using UnityEngine.UI;
public class InventoryButtonPressed : MonoBehaviour {

	/// <summary>
	/// Position of this button's item in InventoryManager.Instance.inventory; every method reads
	/// that entry, so it must be a valid index there.
	/// </summary>
	public int Index;

    public Text UnlockMessage;
    public Text CostMessage;
    /// <summary>
    /// Polls every frame, so the labels follow changes made by Pressed without extra calls.
    /// </summary>
    void Update()
    {
        if (InventoryManager.Instance.inventory[Index].IsUnlocked == false)
        {
            CostMessage.gameObject.SetActive(true);

            UnlockMessage.text = "Unlock";
            CostMessage.text = "Mango: " + InventoryManager.Instance.inventory[Index].MangoToUnlock + "\nBanana: " + InventoryManager.Instance.inventory[Index].BananaToUnlock;
        }
        else
        {
            CostMessage.gameObject.SetActive(false);
            // Once unlocked, the cost text is hidden and the label shows whether this item is the
            // current pick.
            if (InventoryManager.Instance.inventory[Index].IsChosen == false)
            {
                UnlockMessage.text = "Choose";

            }
            else
            {
                UnlockMessage.text = "Chosen";
            }
        }
    }

    public void Pressed()
    {
        Debug.Log("Button: " + Index + " is pressed");
        if (InventoryManager.Instance.inventory[Index].IsUnlocked == false)
        {
           
            Debug.Log("Unlock it");
            // Both costs must be covered: with a cost of 3 Mango and 2 Banana, holding 5 Mango and
            // 1 Banana fails and nothing is spent.
            if (InventoryManager.Instance.inventory[Index].MangoToUnlock <= Scores.Instance.collectables.Mango && InventoryManager.Instance.inventory[Index].BananaToUnlock <= Scores.Instance.collectables.Banana)
            {
                Unlock();
            }
        }
        else
        {
            Debug.Log("should Choose");
            Choose();
        }
    }

    /// <summary>
    /// Relies on Pressed having checked the balance first; it does not check again.
    /// </summary>
    void Unlock()
    {
        Scores.Instance.collectables.Mango -= InventoryManager.Instance.inventory[Index].MangoToUnlock;
        Scores.Instance.collectables.Banana -= InventoryManager.Instance.inventory[Index].BananaToUnlock;

        InventoryManager.Instance.inventory[Index].IsUnlocked = true; 
        // Save is called only after both deductions and the unlock flag are set.
        Scores.Instance.Save();

    }

    void Choose()
    {

        // Clears the chosen flag on every listed sphere before setting this one, so no other
        // listed sphere stays chosen.
        if (InventoryManager.Instance.inventory[Index].IsSphere)
        {

            for (int i = 0; i < InventoryManager.Instance.sprehes.Length; i++)
            {

                InventoryManager.Instance.inventory[InventoryManager.Instance.sprehes[i]].IsChosen = false;

            }

            InventoryManager.Instance.inventory[Index].IsChosen = true;
        }

        // Lamps follow the same rule; an item that is neither sphere nor lamp is left unchanged.
        if (InventoryManager.Instance.inventory[Index].IsLamp)
        {

            for (int i = 0; i < InventoryManager.Instance.lamps.Length; i++)
            {

                InventoryManager.Instance.inventory[InventoryManager.Instance.lamps[i]].IsChosen = false;

            }

            InventoryManager.Instance.inventory[Index].IsChosen = true;
        }

    }
}
