/*
 * Tracks the player's six ingredient counts and lets the player collect one item at a time from
 * tagged trigger zones. OnTriggerEnter sets a flag for the resource and shows the pick-up prompt.
 * Update then adds one unit when E is released while that flag is set and the count is under its
 * limit, clears the flag and briefly shows a pick-up popup. The Stove tag instead sets accessCook,
 * which MainMenu reads to allow opening the cooking menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    [SerializeField]
    private GameObject pickUpText;
    [SerializeField]
    private GameObject interactText;

    [SerializeField]
    private GameObject waterPickUp, honeyPickUp, strawberryPickUp, carrotPickUp, aphidPickUp, sunSeedPickUp;

    /// <summary>
    /// Read each frame by the counter labels and by CookingManager, and lowered by CraftButtons.
    /// </summary>
    public int WaterAmount, HoneyAmount, StrawberryAmount, CarrotAmount, AphidAmount, SunSeedAmount;
    /// <summary>
    /// Each resource flag is true from entering its tagged trigger until exit or a collection;
    /// accessCook is true while the player is inside a Stove trigger.
    /// </summary>
    public bool accessCook, WaterTrigger, HoneyTrigger, StrawberryTrigger, CarrotTrigger, AphidTrigger, SunSeedTrigger;
    /// <summary>
    /// Collection stops once a count reaches its limit, which is 5 by default.
    /// </summary>
    public int WaterLimit = 5, HoneyLimit = 5, StrawberryLimit = 5, CarrotLimit = 5, AphidLimit = 5, SunSeedLimit = 5;

    // Update is called once per frame
    void Update()
    {
        // The non-short-circuit & evaluates all three operands. With limit 5, a count of 4 becomes
        // 5, and later releases fail because 5 < 5 is false.
        if (WaterTrigger == true & Input.GetKeyUp(KeyCode.E) & WaterAmount < WaterLimit)
        {
            Debug.Log("water collected");
            WaterAmount += 1;
            // Clearing the flag allows one unit per visit; the player must leave and re-enter the
            // trigger to collect again.
            WaterTrigger = false;
            pickUpText.SetActive(false);

            StartCoroutine(AddedWater());
        }

        // Each resource is tested on its own, so standing in two resource triggers lets one E
        // release collect both.
        if (HoneyTrigger == true & Input.GetKeyUp(KeyCode.E) & HoneyAmount < HoneyLimit)
        {
            Debug.Log("Honey collected");
            HoneyAmount += 1;
            HoneyTrigger = false;
            pickUpText.SetActive(false);

            StartCoroutine(AddedHoney());
        }

        if (StrawberryTrigger == true & Input.GetKeyUp(KeyCode.E) & StrawberryAmount < StrawberryLimit)
        {
            Debug.Log("Strawberry collected");
            StrawberryAmount += 1;
            StrawberryTrigger = false;
            pickUpText.SetActive(false);

            StartCoroutine(AddedStrawberry());
        }

        if (CarrotTrigger == true & Input.GetKeyUp(KeyCode.E) & CarrotAmount < CarrotLimit)
        {
            Debug.Log("Carrot collected");
            CarrotAmount += 1;
            CarrotTrigger = false;
            pickUpText.SetActive(false);

            StartCoroutine(AddedCarrot());
        }

        if (AphidTrigger == true & Input.GetKeyUp(KeyCode.E) & AphidAmount < AphidLimit)
        {
            Debug.Log("Aphid collected");
            AphidAmount += 1;
            AphidTrigger = false;
            pickUpText.SetActive(false);

            StartCoroutine(AddedAphid());
        }

        if (SunSeedTrigger == true & Input.GetKeyUp(KeyCode.E) & SunSeedAmount < SunSeedLimit)
        {
            Debug.Log("SunSeed collected");
            SunSeedAmount += 1;
            SunSeedTrigger = false;
            pickUpText.SetActive(false);

            StartCoroutine(AddedSunSeed());
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // The tag checks are independent ifs, and all six resources share one pickUpText prompt.
        if (other.gameObject.tag == "Water")
        {
            WaterTrigger = true;
            pickUpText.SetActive(true);
        }

        if (other.gameObject.tag == "Honey")
        {
            HoneyTrigger = true;
            pickUpText.SetActive(true);
        }

        if (other.gameObject.tag == "Strawberry")
        {
            StrawberryTrigger = true;
            pickUpText.SetActive(true);
        }

        if (other.gameObject.tag == "Carrot")
        {
            CarrotTrigger = true;
            pickUpText.SetActive(true);
        }

        if (other.gameObject.tag == "Aphid")
        {
            AphidTrigger = true;
            pickUpText.SetActive(true);
        }

        if (other.gameObject.tag == "SunSeed")
        {
            SunSeedTrigger = true;
            pickUpText.SetActive(true);
        }

        // Shows the interact prompt and lets MainMenu open the cooking menu when C is pressed.
        if (other.gameObject.tag == "Stove")
        {
            interactText.SetActive(true);
            accessCook = true;
        }
    }

    /// <summary>
    /// Leaving any resource trigger hides the shared prompt, even if another resource trigger still
    /// overlaps.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Water")
        {
            WaterTrigger = false;
            pickUpText.SetActive(false);
        }

        if (other.gameObject.tag == "Honey")
        {
            HoneyTrigger = false;
            pickUpText.SetActive(false);
        }

        if (other.gameObject.tag == "Strawberry")
        {
            StrawberryTrigger = false;
            pickUpText.SetActive(false);
        }

        if (other.gameObject.tag == "Carrot")
        {
            CarrotTrigger = false;
            pickUpText.SetActive(false);
        }
        if (other.gameObject.tag == "Aphid")
        {
            AphidTrigger = false;
            pickUpText.SetActive(false);
        }
        if (other.gameObject.tag == "SunSeed")
        {
            SunSeedTrigger = false;
            pickUpText.SetActive(false);
        }

        if (other.gameObject.tag == "Stove")
        {
            interactText.SetActive(false);
            accessCook = false;
        }
    }

    /// <summary>
    /// Each popup coroutine shows its object for 1 second, then hides it; if a second run starts
    /// within that second, the earlier run's timer hides the popup early.
    /// </summary>
    IEnumerator AddedWater()
    {
        waterPickUp.SetActive(true);
        yield return new WaitForSeconds(1);
        waterPickUp.SetActive(false);
    }
    IEnumerator AddedHoney()
    {
        honeyPickUp.SetActive(true);
        yield return new WaitForSeconds(1);
        honeyPickUp.SetActive(false);
    }
    IEnumerator AddedStrawberry()
    {
        strawberryPickUp.SetActive(true);
        yield return new WaitForSeconds(1);
        strawberryPickUp.SetActive(false);
    }
    IEnumerator AddedCarrot()
    {
        carrotPickUp.SetActive(true);
        yield return new WaitForSeconds(1);
        carrotPickUp.SetActive(false);
    }
    IEnumerator AddedAphid()
    {
        aphidPickUp.SetActive(true);
        yield return new WaitForSeconds(1);
        aphidPickUp.SetActive(false);
    }
    IEnumerator AddedSunSeed()
    {
        sunSeedPickUp.SetActive(true);
        yield return new WaitForSeconds(1);
        sunSeedPickUp.SetActive(false);
    }
}
