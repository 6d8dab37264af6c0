using UnityEngine;

/// <summary>
/// The tutorial. GameController reads whether it was completed for the tutorial achievement.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public static bool CompletedTutorial;
}
