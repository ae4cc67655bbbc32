/*
 * Keeps a text label showing the player's water count, reading ResourceManager on the player
 * object every frame.
 */
using TMPro;
using UnityEngine;

public class WaterManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;
    [SerializeField]
    private TextMeshProUGUI water;

    // Update is called once per frame
    void Update()
    {
        water.text = playerCharacter.GetComponent<ResourceManager>().WaterAmount.ToString();
    }
}
