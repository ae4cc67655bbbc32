/*
 * Loads the MainGame or InfoMenu scene by name, for use as button handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public void StartButton()
    {
        SceneManager.LoadScene("MainGame");
    }
    public void NextButton()
    {
        SceneManager.LoadScene("InfoMenu");
    }
}
