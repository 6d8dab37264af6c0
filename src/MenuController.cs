using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


// Handles the behaivour of the MenuScreen and is responsible for Activating and Deactivating the Panels  
// Handles The Audio and Input too.

public class MenuController : MonoBehaviour
{
    public static bool TouchInput;
    public string[] LevelNames;
    GameObject AchievmentPanel;
    public GameObject MainPanel;
    GameObject SettingsPanel;
    GameObject LoadingPanel;
    GameObject ExitPanel;
    GameObject InventoryPanel;
    GameObject FbButton;
    Toggle ShowTutorial;
    Toggle ShowTouch;
    Toggle showSound;
    public AudioSource[] allAudios;
  
  public static bool Sound;
  
  public Text InventoryMangoText;
    public Text InventoryBananaText;
    ToggleGroup toggleGroup;


   void Start()
    {
        // Sound is reset to on each time the menu starts; it is not read from saved settings.
        Sound = true;
        InitializePanels();

        AdManager.Instance.ShowBanner();

    }

    private void Update()
    {
        // Refreshed every frame so the counts follow purchases made in the inventory panel.
        InventoryBananaText.text = "Banana: " + Scores.Instance.collectables.Banana;
        InventoryMangoText.text = "Mango: " + Scores.Instance.collectables.Mango;

    }

    void InitializePanels()
    {
        // GameObject.Find only sees active objects, so every panel must be active in the scene
        // before this runs; they are hidden afterwards.
        MainPanel = GameObject.Find("MainMenuPanel");
        AchievmentPanel = GameObject.Find("AchievmentPanel");
        SettingsPanel = GameObject.Find("SettingsPanel");
        LoadingPanel = GameObject.Find("LoadingPanel");
        ExitPanel = GameObject.Find("ExitPanel");
        FbButton = GameObject.Find("FaceButton");
        InventoryPanel = GameObject.Find("InventoryPanel");

        //getting all the toggles from the SettingsPanel

        ShowTutorial = GameObject.Find("TutorialToggle").GetComponent<Toggle>();
        ShowTouch = GameObject.Find("Touch").GetComponent<Toggle>();
        showSound = GameObject.Find("SoundToggle").GetComponent<Toggle>();

        InventoryPanel.SetActive(false);
        AchievmentPanel.SetActive(false);
        SettingsPanel.SetActive(false);
        LoadingPanel.SetActive(false);
        ExitPanel.SetActive(false);

    }

    void LoadScene()
    {
        SceneManager.LoadScene("jungle");
    }

    //when Start is clicked the game is loaded
    public void StartPressed()
    {
        LoadingPanel.SetActive(true);
        LoadScene();
    }

    // when the back button is pressed in the settings panel the defects are saved and the Settings panels are deactivated
    public void SettingBackPressed()
    {
        Scores.Instance.showTutorial = ShowTutorial.isOn;
        
        // Reads the toggle by name again instead of the cached ShowTouch; both refer to the same
        // "Touch" object.
        if (GameObject.Find("Touch").GetComponent<Toggle>().isOn)
        {
            Scores.Instance.collectables.touch = true;
        }

        else
        {
            Scores.Instance.collectables.touch = false;
        }
        SettingsPanel.SetActive(false);
        // Settings are saved before the sound choice is applied, so the mute state itself is not
        // part of the save.
        Scores.Instance.Save();
        Sound = showSound.isOn;
        if (Sound == false)
        {
            
                for (int i = 0; i < allAudios.Length; i++)
                {
                    allAudios[i].mute = true;
                }
            
        }

        else if (Sound == true)
        {
            for (int i = 0; i < allAudios.Length; i++)
            {
                allAudios[i].mute = false;
            }
        }
    }

    /// <summary>
    /// The inventory is saved first, and the scene loads after 2 seconds so the clip can play.
    /// </summary>
    public void PlayPressed(AudioSource audio)
    {
        InventoryManager.Instance.SaveInventory();
        audio.Play();
        Invoke("LoadScene", 2);
    }


    // when the achievement button is clicked the panel is activated
    public void AchievmentPressed()
    {
        AchievmentPanel.SetActive(true);
    }

    public void InventoryPressed()
    {
        InventoryPanel.SetActive(true);
    }

    public void InventoryBackPressed(GameObject Panel)
    {
        InventoryManager.Instance.SaveInventory();
        Panel.SetActive(false);
    }
    
    // when the settings button is clicked the panel is activated with the current value of the settings
    public void SettingsPressed()
    {
        SettingsPanel.SetActive(true);
        ShowTutorial.isOn = Scores.Instance.showTutorial;
        ShowTouch.isOn = Scores.Instance.collectables.touch;
        showSound.isOn = Sound;
    }

    public void BackPressed(GameObject Panel)
    {
        Panel.SetActive(false);
    }



    public void ExitPressed()
    {
        ExitPanel.SetActive(true);
    }

    public void ExitYes()
    {
        Application.Quit();
    }
}
