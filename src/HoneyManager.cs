/*
 * Keeps a text label showing the player's honey count, reading ResourceManager on the player
 * object every frame.
 */
using TMPro;
using UnityEngine;

public class HoneyManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;
    [SerializeField]
    private TextMeshProUGUI honey;

    // Update is called once per frame
    void Update()
    {
        honey.text = playerCharacter.GetComponent<ResourceManager>().HoneyAmount.ToString();
    }
}
