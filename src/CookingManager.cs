/*
 * Each frame, enables or greys out the five recipe entries of the cooking menu according to the
 * player's ingredient counts. Counts come from ResourceManager on the player, and each recipe sets
 * both its picture's tint and its craft button's active state. The thresholds match what
 * CraftButtons subtracts for the same dish, so a button is shown only while the counts cover its
 * cost.
 */
using UnityEngine;
using UnityEngine.UI;



public class CookingManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;

    [SerializeField]
    private GameObject cake, jelly, scone, tea, biscuit;
    [SerializeField]
    private GameObject cakeBtn, jellyBtn, sconeBtn, teaBtn, biscuitBtn;

    // Update is called once per frame
    void Update()
    {
        // A snapshot of all six counts for this frame; every recipe test below uses these locals.
        int honey = playerCharacter.GetComponent<ResourceManager>().HoneyAmount;
        int water = playerCharacter.GetComponent<ResourceManager>().WaterAmount;
        int aphid = playerCharacter.GetComponent<ResourceManager>().AphidAmount;
        int carrot = playerCharacter.GetComponent<ResourceManager>().CarrotAmount;
        int strawberry = playerCharacter.GetComponent<ResourceManager>().StrawberryAmount;
        int sunseed = playerCharacter.GetComponent<ResourceManager>().SunSeedAmount;

        // Jelly needs 3 water, 1 strawberry and 2 aphids; for example, water 2 fails and the entry
        // goes grey.
        if (water >= 3 && strawberry >= 1 && aphid >= 2)
        {
            jelly.GetComponent<RawImage>().color = new Color32(255, 255, 255, 255);
            jellyBtn.SetActive(true);
        }
        else
        {
            // A dark grey tint (70,70,70) marks a recipe that cannot be made yet, and full white
            // restores it.
            jelly.GetComponent<RawImage>().color = new Color32(70, 70, 70, 255);
            jellyBtn.SetActive(false);
        }

        if (sunseed >= 3 && strawberry >= 1 && honey >= 1)
        {
            biscuit.GetComponent<RawImage>().color = new Color32(255, 255, 255, 255);
            biscuitBtn.SetActive(true);
        }
        else
        {
            biscuit.GetComponent<RawImage>().color = new Color32(70, 70, 70, 255);
            biscuitBtn.SetActive(false);
        }

        // Cake is the only recipe that uses four ingredients and the only one that needs 2 honey.
        if (carrot >= 2 && honey >= 2 && aphid >= 2 && strawberry >= 1)
        {
            cake.GetComponent<RawImage>().color = new Color32(255, 255, 255, 255);
            cakeBtn.SetActive(true);
        }
        else
        {
            cake.GetComponent<RawImage>().color = new Color32(70, 70, 70, 255);
            cakeBtn.SetActive(false);
        }

        if (water >= 2 && honey >= 1 && sunseed >= 3)
        {
            tea.GetComponent<RawImage>().color = new Color32(255, 255, 255, 255);
            teaBtn.SetActive(true);
        }
        else
        {
            tea.GetComponent<RawImage>().color = new Color32(70, 70, 70, 255);
            teaBtn.SetActive(false);
        }

        if (aphid >= 3 && carrot >= 1 && honey >= 1)
        {
            scone.GetComponent<RawImage>().color = new Color32(255, 255, 255, 255);
            sconeBtn.SetActive(true);
        }
        else
        {
            scone.GetComponent<RawImage>().color = new Color32(70, 70, 70, 255);
            sconeBtn.SetActive(false);
        }
        
    }
}
