/*
 * Moves the object along x in a cosine swing around its start. Whenever the direction of travel
 * stops matching lookRight, it mirrors the object by negating localScale.x.
 */
using UnityEngine;


public class HorzontalMoveWithFlip : MonoBehaviour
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
    private float lastX;
    [SerializeField]
    private bool lookRight;
    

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
        float cosinus = Mathf.Cos(timeCounter) * (range * -1) + x;
        transform.position = new Vector3(cosinus, y, z);

        // lastX is 0 until the first frame ends, so the first comparison is made against x = 0.
        if (lastX > cosinus && !lookRight)
        {
            this.Flip();
        }
        if (lastX < cosinus && lookRight)
        {
            this.Flip();
        }
        lastX = cosinus;
    }

    void Flip()
    {
        // Flip toggles lookRight and negates scale.x together, so the two stay paired from
        // whatever they were set to at start.
        lookRight = !lookRight;
        Vector3 v3 = transform.localScale;
        v3.x *= -1;
        transform.localScale = v3;
    }
}
