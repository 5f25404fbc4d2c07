using UnityEngine;
using Xunit;

// The stand-in's engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and sends contacts as the engine's physics would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
    }

    protected static GameObject Player(string name = "Player")
    {
        GameObject player = new GameObject(name) { tag = "Player" };
        player.AddComponent<CircleCollider2D>();
        return player;
    }

    protected static (float x, float y) At(GameObject go)
    {
        return (go.transform.position.x, go.transform.position.y);
    }

    protected static void Step(int frames = 1, float deltaTime = 1f / 60)
    {
        for (int i = 0; i < frames; i++)
            Host.Step(deltaTime);
    }

    protected static void Enter(GameObject area, GameObject who)
    {
        area.SendMessage("OnTriggerEnter2D", who.GetComponent<Collider2D>());
    }

    protected static void Stay(GameObject area, GameObject who)
    {
        area.SendMessage("OnTriggerStay2D", who.GetComponent<Collider2D>());
    }

    protected static void Exit(GameObject area, GameObject who)
    {
        area.SendMessage("OnTriggerExit2D", who.GetComponent<Collider2D>());
    }

    protected static void Touch(GameObject solid, GameObject who)
    {
        solid.SendMessage("OnCollisionEnter2D", new Collision2D(who.GetComponent<Collider2D>()));
    }
}
