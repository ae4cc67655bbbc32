/*
 * Applies one-off boosts when this object collides with objects named SpeedBoost or JumpBoost,
 * raising the values on the movement script.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    public ThirdPersonMovement thirdPersonMovementScript;
    public GameObject SpeedCube;
    public GameObject JumpCube;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "SpeedBoost")
        {
            // Adds 5 on each such collision and destroys the assigned SpeedCube reference, not
            // collision.gameObject.
            thirdPersonMovementScript.speed = thirdPersonMovementScript.speed + 5f;
            Destroy(SpeedCube);
        }
        
        if (collision.gameObject.name == "JumpBoost")
        {
            thirdPersonMovementScript.jumpHeight = thirdPersonMovementScript.jumpHeight + 3f;
            Destroy(JumpCube);
        }
    }
}
