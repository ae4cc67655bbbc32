/*
 * Keeps a text label showing the player's carrot count, reading ResourceManager on the player
 * object every frame.
 */
using TMPro;
using UnityEngine;

public class CarrotManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;
    [SerializeField]
    private TextMeshProUGUI carrot;

    // Update is called once per frame
    void Update()
    {
        carrot.text = playerCharacter.GetComponent<ResourceManager>().CarrotAmount.ToString();
    }
}
