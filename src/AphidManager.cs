/*
 * Keeps a text label showing the player's aphid count, reading ResourceManager on the player
 * object every frame.
 */
using TMPro;
using UnityEngine;

public class AphidManager : MonoBehaviour
{
    [SerializeField]
    private GameObject playerCharacter;
    [SerializeField]
    private TextMeshProUGUI aphid;

    // Update is called once per frame
    void Update()
    {
        aphid.text = playerCharacter.GetComponent<ResourceManager>().AphidAmount.ToString();
    }
}
