using UnityEngine;

/// <summary>
/// On the player, enabled by GameController when the touch setting is on: swipes move the player
/// instead of the screen buttons.
/// </summary>
public class TouchControl : MonoBehaviour
{
    private PlayerController player;

    void Start()
    {
        player = GetComponent<PlayerController>();
    }

    // Reads after TouchInputs has taken this frame's swipe.
    void LateUpdate()
    {
        SwipeDirection direction = TouchInputs.Instance.Direction;

        if ((direction & SwipeDirection.Right) != 0)
        {
            player.Moveforward();
        }
        if ((direction & SwipeDirection.Left) != 0)
        {
            player.MoveBackward();
        }
        if ((direction & SwipeDirection.Up) != 0)
        {
            player.Jump();
        }
        if ((direction & SwipeDirection.Down) != 0)
        {
            player.Slide();
        }
    }
}
