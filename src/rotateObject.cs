using UnityEngine;

public class rotateObject : MonoBehaviour
{
    [SerializeField]
    private float speed = 60f;

	// Update is called once per frame
	void Update ()
    {
        this.spin();
	}

    void spin()
    {
        // speed is degrees per second about z; a negative value reverses the spin.
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
