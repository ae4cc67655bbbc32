/*
 * Relays a parameterless call to GoHome on the PlayerAnimation attached to the assigned Player
 * object.
 */
using UnityEngine;

public class LinkFunction : MonoBehaviour
{
    public GameObject Player;
    void Start()
    {
        
    }
    void Update()
    {
    }

    public void CallGoHome()
    {
        Player.GetComponent<PlayerAnimation>().GoHome();
    }
}
