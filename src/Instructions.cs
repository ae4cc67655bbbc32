/*
 * Runs a timed on-screen tutorial: the first run of prompts starts at once, and pressing H starts
 * a second run. SequenceOne shows three prompts in turn at 3-second steps and leaves home shown;
 * SequenceTwo hides home, then shows fillTable and later bake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Instructions : MonoBehaviour
{
    [SerializeField]
    private GameObject welcome;
    [SerializeField]
    private GameObject here;
    [SerializeField]
    private GameObject WASD;
    [SerializeField]
    private GameObject home;

    [SerializeField]
    private GameObject fillTable;
    [SerializeField]
    private GameObject bake;

    private void Start()
    {
        StartCoroutine(SequenceOne());
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.H))
        {
            // Each H press starts another copy, so repeated presses run overlapping sequences.
            StartCoroutine(SequenceTwo());
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            // Destroying the object also stops any sequence coroutine that is still running.
            Destroy(this.gameObject);
        }
    }

    IEnumerator SequenceOne()
    {
        welcome.SetActive(true);
        yield return new WaitForSeconds(3);
        welcome.SetActive(false);
        here.SetActive(true);
        yield return new WaitForSeconds(3);
        here.SetActive(false);
        WASD.SetActive(true);
        yield return new WaitForSeconds(3);
        WASD.SetActive(false);
        home.SetActive(true);
    }

    IEnumerator SequenceTwo()
    {
        home.SetActive(false);
        yield return new WaitForSeconds(3);
        fillTable.SetActive(true);
        yield return new WaitForSeconds(3);
        fillTable.SetActive(false);
        bake.SetActive(true);
    }
}
