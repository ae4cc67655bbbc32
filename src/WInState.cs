/*
 * Each frame checks whether all five inventory slots are active and plays the win fade if they
 * are; otherwise it plays the lose fade once the clock's timePassed reaches 900. The two public
 * methods load the credits scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WInState : MonoBehaviour
{
    [SerializeField] private GameObject clock; // clock stuff

    [SerializeField] private GameObject cake; // inventory slots
    [SerializeField] private GameObject jelly;
    [SerializeField] private GameObject scone;
    [SerializeField] private GameObject biscuit;
    [SerializeField] private GameObject tea;

    [SerializeField] private Animator FadeAnim;

    private void Update()
    {
        // check if win state is done
        if (tea.activeInHierarchy == true && biscuit.activeInHierarchy == true && jelly.activeInHierarchy == true && cake.activeInHierarchy == true && scone.activeInHierarchy == true)
        {
            // play fade animation
            FadeAnim.Play("FadeToWin");
            // Returning here means a completed inventory wins even on the frame the clock reaches
            // 900.
            return;
        }

        if (clock.GetComponent<Clock>().timePassed >= 900)
        {
            // play fade animation
            FadeAnim.Play("FadeToLose");
        }
    }

    public void GoToWinCredits()
    {
        // The scene must be in the build's scene list for LoadScene to find it by name.
        SceneManager.LoadScene("CreditsWin");
    }

    public void GoToLoseCredits()
    {
        SceneManager.LoadScene("CreditsLose");
    }
}
