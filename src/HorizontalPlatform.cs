/*
 * Swings the object along x around its start position, between x - range and x + range. It follows
 * the cosine of a counter that starts at offset and grows by speed per second, while y and z stay
 * fixed.
 */
using UnityEngine;

public class HorizontalPlatform : MonoBehaviour
{
    private float x;
    private float y;
    private float z;
    [SerializeField]
    private float range = 1f;
    [SerializeField]
    private float timeCounter;
    [SerializeField]
    private float offset;
    [SerializeField]
    private float speed = 1f;

    void Start()
    {
        timeCounter = offset;
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
    }

    void Update()
    {
        timeCounter = timeCounter + speed * Time.deltaTime;
        // At counter 0 the object sits at x - range, and one full swing takes 2 pi / speed
        // seconds.
        float cosinus = Mathf.Cos(timeCounter) * (range * -1) + x;
        transform.position = new Vector3(cosinus, y, z);
    }
}
