/*
 * Compares each frame's x with the previous one, showing fire2 while the object moves right and
 * fire1 otherwise.
 */
using UnityEngine;

public class HorizontalPlatformFire : MonoBehaviour
{
    private float lastX;
    private float newX;
    [SerializeField]
    private GameObject fire1;
    [SerializeField]
    private GameObject fire2;
	
    // Use this for initialization
	void Start ()
    {
        lastX = newX;
        newX = transform.position.x;
	}

    // Update is called once per frame
    void Update()
    {
        lastX = newX;
        newX = transform.position.x;

        // Standing still counts as not moving right, so fire1 shows then.
        if (newX > lastX)
        {
            fire1.SetActive(false);
            fire2.SetActive(true);
        }
        else
        {
            fire1.SetActive(true);
            fire2.SetActive(false);
        }
	}
}
