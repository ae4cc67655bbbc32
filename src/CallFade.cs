using UnityEngine;

/// <summary>
/// Forwards the fade's end calls to the WInState component on Canvas.
/// </summary>
public class CallFade : MonoBehaviour
{
    public GameObject Canvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FadeToWin()
    {
        Canvas.GetComponent<WInState>().GoToWinCredits();
    }

    public void FadeToLose()
    {
        Canvas.GetComponent<WInState>().GoToLoseCredits();
    }
}
