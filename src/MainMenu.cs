/*
 * Handles scene loading and quitting from the menu, plus the in-game Escape and C keys that toggle
 * the pause panel and the cooking menu. Every frame, the recipe book is shown exactly when the
 * cooking menu is closed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;

    [SerializeField]
    private GameObject recipeBook;

    [SerializeField]
    private GameObject pausePanel;

    [SerializeField]
    private GameObject cookingMenu;

    [SerializeField]
    private GameObject interactionText;

    [SerializeField]
    private GameObject jellyPanel, cakePanel, biscuitsPanel, sconesPanel, teaPanel;

    public void QuitGame()
    {
        Application.Quit();
    }

    public void LoadGame()
    {
        // Loads the next scene in build order; for example, from index 1 it loads index 2.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void ExitToMenu()
    {
        SceneManager.LoadScene("Main Menu Scene", LoadSceneMode.Single);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pause opens only when both panels are closed; in any other case Escape closes pause.
            if (pausePanel.activeInHierarchy == false && cookingMenu.activeInHierarchy == false)
            {
                pausePanel.SetActive(true);
            }
            else
            {
                pausePanel.SetActive(false);
            }
            // Pause never opens while cooking is open, so pressing Escape with the cooking menu
            // open just closes it and all five recipe panels.
            if (cookingMenu.activeInHierarchy == true)
            {
                cookingMenu.SetActive(false);
                jellyPanel.SetActive(false);
                cakePanel.SetActive(false);
                sconesPanel.SetActive(false);
                biscuitsPanel.SetActive(false);
                teaPanel.SetActive(false);
            }
        }

        if(Input.GetKeyDown(KeyCode.C))
        {
            // ResourceManager sets accessCook while the player is inside a Stove-tagged trigger.
            if(cookingMenu.activeInHierarchy == false && pausePanel.activeInHierarchy == false && playerCharacter.GetComponent<ResourceManager>().accessCook == true)
            {
                cookingMenu.SetActive(true);
                interactionText.SetActive(false);
            }
            else
            {
                // Any other C press, such as one made away from the stove, closes the menu and its
                // recipe panels.
                cookingMenu.SetActive(false);
                jellyPanel.SetActive(false);
                cakePanel.SetActive(false);
                sconesPanel.SetActive(false);
                biscuitsPanel.SetActive(false);
                teaPanel.SetActive(false);
            }
        }

        if (cookingMenu.activeInHierarchy == true)
        {
            recipeBook.SetActive(false);
        }
        else
        {
            recipeBook.SetActive(true);
        }
    }
}
