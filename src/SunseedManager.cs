/*
 * Keeps a text label showing the player's sun seed count, reading ResourceManager on the player
 * object every frame.
 */
using TMPro;
using UnityEngine;

public class SunseedManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;
    [SerializeField]
    private TextMeshProUGUI sunseed;

    // Update is called once per frame
    void Update()
    {
        sunseed.text = playerCharacter.GetComponent<ResourceManager>().SunSeedAmount.ToString();
    }
}
