using UnityEngine;

/// <summary>
/// Moves the player with W/S along z and D/A along x at speed units a second. Space on the ground
/// jumps so that the peak is jumpHeight above it, and gravity brings the player back to y = 0.
/// </summary>
public class ThirdPersonMovement : MonoBehaviour
{
    public float speed = 6f;
    public float jumpHeight = 2f;

    [SerializeField]
    private float gravity = -9.81f;

    private float verticalSpeed;

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = new Vector3(0, 0, 0);
        if (Input.GetKey(KeyCode.W))
        {
            direction.z += 1;
        }
        if (Input.GetKey(KeyCode.S))
        {
            direction.z -= 1;
        }
        if (Input.GetKey(KeyCode.D))
        {
            direction.x += 1;
        }
        if (Input.GetKey(KeyCode.A))
        {
            direction.x -= 1;
        }
        Vector3 position = transform.position + direction * speed * Time.deltaTime;

        // The take-off speed that gravity brings to zero exactly jumpHeight higher.
        if (position.y <= 0 && Input.GetKeyDown(KeyCode.Space))
        {
            verticalSpeed = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }
        position.y += verticalSpeed * Time.deltaTime + 0.5f * gravity * Time.deltaTime * Time.deltaTime;
        verticalSpeed += gravity * Time.deltaTime;
        if (position.y <= 0)
        {
            position.y = 0;
            verticalSpeed = 0;
        }
        transform.position = position;
    }
}
