/*
 * Builds small scenes out of single components and sets their private fields through Set. It then
 * advances time with Step and sends trigger and collision contacts, checking positions, scales,
 * active flags and audio playback. Expected numbers follow from the elapsed time, as with a
 * platform's position after one second or after 3.5 seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Sounds, hazards and checkpoints, moving platforms and enemies, riding a platform.
/// </summary>
public class WorldTests : SceneTest
{
    [Fact]
    public void Sounds_play_on_activate_then_play_again_or_stop_on_deactivate_and_triggers_play_for_anything()
    {
        GameObject player = Player();
        // Again keeps the default for alwaysStartPlaying; Stops has it set to false, which makes
        // deactivation stop its sound instead of restarting it.
        AudioSource again = new GameObject("Again").AddComponent<ReceiverPlayAudio>().GetComponent<AudioSource>();
        AudioSource stops = new GameObject("Stops").AddComponent<ReceiverPlayAudio>().Set("alwaysStartPlaying", false).GetComponent<AudioSource>();
        GameObject plate = new GameObject("Plate");
        plate.AddComponent<ActivatorDoubleTrigger>().Set("m_receiver", again.GetComponent<ReceiverPlayAudio>()).Set("m_receiver2", stops.GetComponent<ReceiverPlayAudio>());
        Step();

        Enter(plate, player);
        Assert.True(again.isPlaying && stops.isPlaying);
        again.Stop(); // its clip has ended
        // Leaving the plate deactivates both receivers: the ended Again sound starts over, and
        // Stops goes silent.
        Exit(plate, player);
        Assert.True(again.isPlaying);
        Assert.False(stops.isPlaying);

        GameObject trigger = new GameObject("Trigger");
        trigger.AddComponent<TriggerSound>();
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<Collider2D>();
        // The rock carries no Player tag, yet entering the trigger still plays the trigger's
        // sound.
        Enter(trigger, rock);
        Assert.True(trigger.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Killers_send_a_player_back_to_its_start_or_last_checkpoint_and_leave_other_objects_alone()
    {
        GameObject player = Player();
        player.transform.position = new Vector3(1, 2);
        player.AddComponent<KillableManager>();
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<Collider2D>();
        rock.AddComponent<KillableManager>();
        GameObject killer = new GameObject("Spikes");
        killer.AddComponent<Killer>();
        GameObject checkpoint = new GameObject("Checkpoint");
        checkpoint.transform.position = new Vector3(7, 3);
        checkpoint.AddComponent<RespawnPoint>();
        Step();

        player.transform.position = new Vector3(5, 5);
        Touch(killer, player);
        // The first kill, by collision, returns the player to (1, 2), where it stood before the
        // first Step.
        Assert.Equal((1f, 2f), At(player));
        Enter(checkpoint, player);
        player.transform.position = new Vector3(9, 9);
        Enter(killer, player);
        // Once the checkpoint has been entered, a kill by trigger sends the player to the
        // checkpoint's (7, 3) instead.
        Assert.Equal((7f, 3f), At(player));

        Touch(checkpoint, rock);
        rock.transform.position = new Vector3(4, 4);
        Enter(killer, rock);
        Touch(killer, rock);
        // The untagged rock neither takes the checkpoint nor is moved by either kind of contact
        // with the killer.
        Assert.Equal((4f, 4f), At(rock));
    }

    [Fact]
    public void Platforms_swing_and_circle_their_start_and_movers_mirror_and_show_fire_as_they_turn()
    {
        GameObject swing = new GameObject("Swing");
        swing.AddComponent<HorizontalPlatform>().Set("range", 2f);
        GameObject fire1 = new GameObject("Fire1");
        GameObject fire2 = new GameObject("Fire2");
        swing.AddComponent<HorizontalPlatformFire>().Set("fire1", fire1).Set("fire2", fire2);
        GameObject wheel = new GameObject("Wheel");
        wheel.transform.position = new Vector3(5, 5);
        wheel.AddComponent<CarusselPlatform>().Set("radius", 2f);
        GameObject bird = new GameObject("Bird");
        bird.transform.position = new Vector3(10, 0);
        bird.AddComponent<HorzontalMoveWithFlip>();
        GameObject saw = new GameObject("Saw");
        saw.AddComponent<rotateObject>();

        // With t as the elapsed seconds, the swing's x is -2cos t, which starts at -2 at t = 0; at
        // t = 1 that is about -1.08 and rising, so the second fire shows. The wheel runs the same
        // angle around (5, 5) with radius 2, and the saw has turned 60 degrees.
        Step(2, 0.5f); // t = 1: all move right, from x - range at t = 0
        Assert.Equal(-2 * Mathf.Cos(1), swing.transform.position.x, 4);
        Assert.True(fire2.activeSelf && !fire1.activeSelf);
        Assert.Equal(5 - 2 * Mathf.Cos(1), wheel.transform.position.x, 4);
        Assert.Equal(5 - 2 * Mathf.Sin(1), wheel.transform.position.y, 4);
        Assert.Equal(1f, bird.transform.localScale.x);
        Assert.Equal(60f, saw.transform.rotation.eulerAngles.z, 3);

        // At t = 3.5, sin t is negative, so the swing's x, about 1.87, is falling; the first fire
        // shows and the bird faces left with a scale of -1.
        Step(5, 0.5f); // t = 3.5: past pi, all move left
        Assert.Equal(-2 * Mathf.Cos(3.5f), swing.transform.position.x, 4);
        Assert.True(fire1.activeSelf && !fire2.activeSelf);
        Assert.Equal(5 - 2 * Mathf.Sin(3.5f), wheel.transform.position.y, 4);
        Assert.Equal(-1f, bird.transform.localScale.x);
    }

    [Fact]
    public void Walkers_walk_and_turn_at_anything_not_tagged_Ground_or_Player()
    {
        GameObject walker = new GameObject("Walker");
        walker.AddComponent<WalkTilCollision>().Set("m_speed", 0.5f);
        GameObject ground = new GameObject("Ground") { tag = "Ground" };
        ground.AddComponent<Collider2D>();
        GameObject wall = new GameObject("Wall");
        wall.AddComponent<Collider2D>();
        // Two default steps move the walker from 0 to 1, so it covers m_speed of 0.5 each frame,
        // and a scale of -1 goes with walking right.
        Step(2);
        Assert.Equal((1f, 0f), At(walker));
        Assert.Equal(-1f, walker.transform.localScale.x);

        Touch(walker, ground);
        Touch(walker, Player());
        Step();
        // Touching the Ground-tagged object and a Player does not turn the walker: the next frame
        // carries it on to 1.5.
        Assert.Equal(1.5f, walker.transform.position.x);

        Touch(walker, wall);
        Step();
        // The untagged wall turns it, so it steps back to 1 and its scale flips to 1.
        Assert.Equal(1f, walker.transform.position.x);
        Assert.Equal(1f, walker.transform.localScale.x);
    }

    [Fact]
    public void A_rider_moves_with_the_platform_until_it_leaves()
    {
        GameObject platform = new GameObject("Platform");
        platform.AddComponent<HorizontalPlatform>();
        platform.AddComponent<MovePlayerWithPlatform>();
        GameObject player = Player();
        player.transform.position = new Vector3(0, 1);
        Step(1, 0.5f);

        Enter(platform, player);
        float platformX = platform.transform.position.x;
        Step(1, 0.5f);
        // The player started at x = 0, so after riding one step its x equals the platform's
        // movement in that step.
        Assert.Equal(platform.transform.position.x - platformX, player.transform.position.x, 4);

        Exit(platform, player);
        Assert.Null(player.transform.parent);
        float playerX = player.transform.position.x;
        Step(1, 0.5f);
        // After leaving, the player has no parent and stays where it is while the platform keeps
        // moving.
        Assert.Equal(playerX, player.transform.position.x);
    }
}
