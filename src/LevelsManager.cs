/*
 * Drives the menu scene. On start it resets the time scale, unlocks level buttons up to the saved
 * progress, shows the main menu and requests two ads. Its public methods swap between the two menu
 * panels or quit.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
    public GameObject mainMenuList;

    public GameObject levelsList;
    public int maxLevelReached = 1;



    private void Start()
    {
        Time.timeScale = 1;

        maxLevelReached = PlayerPrefs.GetInt("currentLevel", 1);

        LevelButton[] levelButtons = GetComponentsInChildren<LevelButton>();

        // Buttons are taken in hierarchy order, so a saved value of 3 unlocks the first three; the
        // rest keep their default state.
        for (int i = 0; i < levelButtons.Length; ++i)
        {
            if (i < maxLevelReached)
            {
                levelButtons[i].IsUnlocked(true);
            }
        }

        BackToMainMenu();
		AdManager.getInstance().ShowLeadboltWebBanner(100);
        AdManager.getInstance().ShowAppLovinFullScreen(100);
    }

    private void Update()
    {

    }

    public void ShowLevelsSelect()
    {
        mainMenuList.SetActive(false);
        levelsList.SetActive(true);
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void BackToMainMenu()
    {
        mainMenuList.SetActive(true);
        levelsList.SetActive(false);
    }

    private GameObject getChildGameObject(string fromGameObject, string pName)
	{
	    // Only direct children are searched, and the first name match wins.
	    Transform parent = GameObject.Find(fromGameObject).GetComponent<Transform>();
	    foreach (Transform child in parent)
		{
	        if (child.gameObject.name == pName)
	            return child.gameObject;
	    }
	    return null;
 	}
}
