/*
 * Circles the object around its start position at the given radius, advancing an angle by speed
 * times deltaTime each frame; several platforms share a circle by spacing their starting angles.
 */
using UnityEngine;

public class CarusselPlatform : MonoBehaviour
{
    private float x;
    private float y;
    private float z;
    [SerializeField]
    private float radius = 1f;
    [SerializeField]
    private float timeCounter;
    [SerializeField]
    private float speed = 1f;
    [SerializeField]
    private float numberOfPlatforms = 1f;
    [SerializeField]
    private float position;

    void Start()
    {
        // Phase spread: with 4 platforms, position 1 starts a quarter turn on, at 2 pi / 4 * 1
        // radians.
        timeCounter = (2 * Mathf.PI / numberOfPlatforms) * position;
        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;
    }

    void Update()
    {
        timeCounter = timeCounter + speed * Time.deltaTime;
        // The negated radius puts angle 0 left of the centre: with radius 1 and angle 0 the
        // platform sits at (x - 1, y), so it jumps there on the first frame.
        float cosinus = Mathf.Cos(timeCounter) * (radius * -1) + x;
        float sinus = Mathf.Sin(timeCounter) * (radius * -1) + y;
        transform.position = new Vector3(cosinus, sinus, z);
    }
}
