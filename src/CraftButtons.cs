/*
 * Pays for a dish by subtracting its ingredients from the player's ResourceManager, then shows
 * that dish's object. These methods check no amounts themselves; CookingManager shows the matching
 * craft buttons only while the counts cover each cost.
 */
using UnityEngine;

public class CraftButtons : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;

    [SerializeField]
    private GameObject cake, jelly, tea, biscuit, scones;

    public void CraftCake()
    {
        // Cake costs 2 carrots, 2 honey, 2 aphids and 1 strawberry; for example, 5 carrots leave
        // 3.
        playerCharacter.GetComponent<ResourceManager>().CarrotAmount -= 2;
        playerCharacter.GetComponent<ResourceManager>().HoneyAmount -= 2;
        playerCharacter.GetComponent<ResourceManager>().AphidAmount -= 2;
        playerCharacter.GetComponent<ResourceManager>().StrawberryAmount -= 1;
        // The dish is only activated here; nothing in this class deactivates a crafted dish.
        cake.SetActive(true);
    }

    public void CraftJellye()
    {
        // Jelly costs 3 water, 1 strawberry and 2 aphids, matching the jelly test in
        // CookingManager.
        playerCharacter.GetComponent<ResourceManager>().WaterAmount -= 3;
        playerCharacter.GetComponent<ResourceManager>().StrawberryAmount -= 1;
        playerCharacter.GetComponent<ResourceManager>().AphidAmount -= 2;
        jelly.SetActive(true);
    }

    public void CraftScone()
    {
        playerCharacter.GetComponent<ResourceManager>().AphidAmount -= 3;
        playerCharacter.GetComponent<ResourceManager>().CarrotAmount -= 1;
        playerCharacter.GetComponent<ResourceManager>().HoneyAmount -= 1;
        scones.SetActive(true);
    }

    public void CraftTea()
    {
        playerCharacter.GetComponent<ResourceManager>().WaterAmount -= 2;
        playerCharacter.GetComponent<ResourceManager>().HoneyAmount -= 1;
        playerCharacter.GetComponent<ResourceManager>().SunSeedAmount -= 3;
        tea.SetActive(true);
    }

    public void CraftBiscuit()
    {
        playerCharacter.GetComponent<ResourceManager>().SunSeedAmount -= 3;
        playerCharacter.GetComponent<ResourceManager>().StrawberryAmount -= 1;
        playerCharacter.GetComponent<ResourceManager>().HoneyAmount -= 1;
        biscuit.SetActive(true);
    }
}
