/*
 * Waits 13 seconds after this object starts, then loads the main menu scene in Single mode, which
 * unloads every scene currently open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitToMenu : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(Cut());
    }

    IEnumerator Cut()
    {
        yield return new WaitForSeconds(13f);
        SceneManager.LoadScene("Main Menu Scene", LoadSceneMode.Single);
    }

}
