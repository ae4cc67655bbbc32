/*
 * Turns this object about its z axis like a clock hand, driven by time that accrues only while the
 * pause panel is hidden.
 */
using UnityEngine;

public class Clock : MonoBehaviour
{
    [SerializeField]
    private GameObject pausePanel;

    private float speed = 2.5f;
    public float timePassed;
    // Update is called once per frame
    void Update()
    {
        // The angle is -timePassed/2.5, so 900 seconds gives -360 degrees, one full turn.
        gameObject.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, -timePassed / speed);
        if (timePassed > 900)
        {
            Debug.Log(timePassed);
        }
        if(pausePanel.activeInHierarchy == false)
        {
            timePassed += Time.deltaTime;
        }
    }
}
