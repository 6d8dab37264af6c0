/*
 * On Player contact, starts the parent GroundScript's battle, sets isBattleExist globally and
 * deactivates itself so it fires once.
 */
using UnityEngine;

public class BattleGroundTrigger : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            var parent = gameObject.GetComponentInParent<GroundScript>();
            parent.SetBattle();
            gameObject.SetActive(false);
            GameController.instance.isBattleExist = true;
        }
    }
}
