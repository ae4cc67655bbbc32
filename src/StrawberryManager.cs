/*
 * Keeps a text label showing the player's strawberry count, reading ResourceManager on the player
 * object every frame.
 */
using TMPro;
using UnityEngine;

public class StrawberryManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;
    [SerializeField]
    private TextMeshProUGUI strawberry;

    // Update is called once per frame
    void Update()
    {
        strawberry.text = playerCharacter.GetComponent<ResourceManager>().StrawberryAmount.ToString();
    }
}
