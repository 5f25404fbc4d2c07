/*
 * Turns the object upside down by negating its y scale on each activate and on each deactivate.
 */
using UnityEngine;

public class ReceiverLever : ReceiverObject
{
    void FlipLever()
    {
        Vector3 scale = gameObject.transform.localScale;
        // Assigning a Vector2 here sets scale z to 0.
        gameObject.transform.localScale = new Vector2(scale.x, scale.y * -1);
    }

    public override void activate(GameObject go)
    {
        base.activate(go);
        FlipLever();
    }

    public override void deactivate(GameObject go)
    {
        base.deactivate(go);
        FlipLever();
    }


}
