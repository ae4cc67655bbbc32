/*
 * Drives the player's walk animation from movement between frames and handles a home state. GoHome
 * moves the player to HomePos and hides ShellObjects, and the next H press restores the saved
 * position and shows them again.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public Animator Anim; 
    public GameObject player;
    public Vector3 lastPos;
    public GameObject HomePos;
    private bool InHouse;
    private Vector3 ReturnPos;
    public GameObject[] ShellObjects;

    // Update is called once per frame
    void Update()
    {
        // Compares against last frame's position, so the jump made by GoHome also counts as
        // walking for one frame.
        if (player.transform.position != lastPos)
        {
            Anim.SetBool("walk", true);
        }
        else
        {
            Anim.SetBool("walk", false);
        }
        lastPos = player.transform.position;

        if(InHouse == false)
        {
            if (Input.GetKeyDown(KeyCode.H))
            {
                // Outside the house, H only plays the animation; only GoHome sets InHouse.
                Anim.Play("Into Shell");
            }
        }
        else if(InHouse == true)
        {
            if(Input.GetKeyDown(KeyCode.H))
            {
                player.transform.localPosition = ReturnPos;
                InHouse = false;
                foreach (GameObject shellObject in ShellObjects)
                {
                    shellObject.SetActive(true);
                }
                Anim.Play("Out of Shell");
            }
        }
    }

    public void GoHome()
    {
        // Saved so that the H press in Update can put the player back here.
        ReturnPos = player.transform.localPosition;
        player.transform.localPosition = HomePos.transform.localPosition;
        InHouse = true;
        foreach (GameObject shellObject in ShellObjects)
        { 
            shellObject.SetActive(false);
        }
        Anim.Play("idle"); 
    }
}
