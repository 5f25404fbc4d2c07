/*
 * Tests the game's activators and receivers without loading a scene. Each test builds its objects
 * in the current scene, sets their fields by name with Host.Set, as a scene file would, and runs
 * one Step so that every behaviour gets its Start. It then sends contacts and Interact presses
 * through the SceneTest helpers and checks the receivers. A door counts as closed while its object
 * is active, so Shown reads each receiver's activeSelf, in argument order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Pressure plates, Interact switches, combined locks, and the doors, levers and lights that they
/// drive.
/// </summary>
public class ActivatorTests : SceneTest
{
    static ReceiverDoor Door(string name)
    {
        return new GameObject(name).AddComponent<ReceiverDoor>();
    }

    static GameObject Plate(ReceiverObject receiver)
    {
        GameObject plate = new GameObject("Plate for " + receiver.gameObject.name);
        // Set walks the component's type chain for the field and throws MissingFieldException if
        // no type declares it.
        plate.AddComponent<ActivatorTrigger>().Set("m_receiver", receiver);
        return plate;
    }

    static bool[] Shown(params ReceiverObject[] receivers)
    {
        return receivers.Select(r => r.gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void Plates_activate_while_the_players_circle_collider_or_the_assigned_player_is_inside()
    {
        GameObject player = Player();
        GameObject otherPlayer = Player("Other");
        // Each of these two lacks one of the two things that make the player: boxed is tagged
        // Player but has a plain Collider2D, and rock has a CircleCollider2D but keeps the default
        // "Untagged" tag.
        GameObject boxed = new GameObject("Boxed") { tag = "Player" };
        boxed.AddComponent<Collider2D>();
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<CircleCollider2D>();
        ReceiverDoor single = Door("Single"), first = Door("First"), second = Door("Second"), specific = Door("Specific");
        GameObject doublePlate = new GameObject("Double");
        doublePlate.AddComponent<ActivatorDoubleTrigger>().Set("m_receiver", first).Set("m_receiver2", second);
        GameObject specificPlate = new GameObject("Specific");
        specificPlate.AddComponent<ActivatorTriggerSpecific>().Set("m_receiver", specific).Set("m_specified", player);
        GameObject[] plates = { Plate(single), doublePlate, specificPlate };
        // Start must run before any contact is sent; Host.Step calls it once for each behaviour
        // that has not yet started.
        Step();

        foreach (GameObject plate in plates)
        {
            Enter(plate, boxed);
            Enter(plate, rock);
        }
        Enter(specificPlate, otherPlayer);
        // All four doors are still shown: neither decoy trips a plate, and otherPlayer is not the
        // specific plate's m_specified.
        Assert.Equal(new[] { true, true, true, true }, Shown(single, first, second, specific));
        foreach (GameObject plate in plates)
            Enter(plate, player);
        Assert.Equal(new[] { false, false, false, false }, Shown(single, first, second, specific));

        foreach (GameObject plate in plates)
        {
            Exit(plate, boxed);
            Exit(plate, rock);
        }
        Exit(specificPlate, otherPlayer);
        Assert.Equal(new[] { false, false, false, false }, Shown(single, first, second, specific));
        foreach (GameObject plate in plates)
            Exit(plate, player);
        Assert.Equal(new[] { true, true, true, true }, Shown(single, first, second, specific));
    }

    [Fact]
    public void Each_Interact_press_in_the_area_flips_the_switch_once_and_an_inverted_switch_starts_on()
    {
        GameObject player = Player();
        ReceiverDoor door = Door("Door"), inverted = Door("Inverted");
        GameObject toggle = new GameObject("Toggle");
        toggle.AddComponent<ActivatorToggle>().Set("m_receiver", door);
        new GameObject("Inverted toggle").AddComponent<ActivatorToggle>().Set("m_receiver", inverted).Set("m_invert", true);
        Step();
        // After Start, the plain door is shown and the inverted one is hidden.
        Assert.Equal(new[] { true, false }, Shown(door, inverted));

        Stay(toggle, player);
        Assert.True(door.gameObject.activeSelf);
        Input.Press("Interact");
        // A press is only seen after the next Step, when Input.NextFrame moves it into the set
        // that GetButtonDown reads.
        Step();
        Stay(toggle, player);
        // A second Stay in the same frame must not flip the door back.
        Stay(toggle, player);
        Assert.False(door.gameObject.activeSelf);
        // This Step swaps in an empty button set, so the Stay below finds no press.
        Step();
        Stay(toggle, player);
        Assert.False(door.gameObject.activeSelf);
        Input.Press("Interact");
        Step();
        Stay(toggle, player);
        Assert.True(door.gameObject.activeSelf);

        // A rendered frame with no physics step keeps the press for the next one.
        Input.Press("Interact");
        Step();
        // After this step GetButtonDown("Interact") is false again, yet the assert below expects
        // the flip.
        Host.Step(1f / 60, false);
        Stay(toggle, player);
        Assert.False(door.gameObject.activeSelf);
    }

    [Fact]
    public void A_lock_opens_only_while_all_its_plates_and_its_chained_lock_are_done()
    {
        GameObject player = Player();
        Sprite halfOpen = new Sprite("HalfOpen", 1, 2);
        MultiReceiverDoor door = new GameObject("Door").AddComponent<MultiReceiverDoor>().Set("m_halfOpen", halfOpen);
        SpriteRenderer doorSprite = door.gameObject.AddComponent<SpriteRenderer>();
        GameObject a = Plate(door), b = Plate(door), sticky = Plate(door);
        // m_noReset names the sticky plate, which the test expects to stay counted after its Exit.
        door.Set("m_noReset", sticky);
        ActivatorMultireceiver chain = new GameObject("Chain").AddComponent<ActivatorMultireceiver>().Set("m_receiver", door);
        GameObject c = Plate(chain), d = Plate(chain);
        Step();

        Enter(a, player);
        Assert.True(door.gameObject.activeSelf);
        // One plate out of three leaves the door shown but gives it the half-open sprite.
        Assert.Same(halfOpen, doorSprite.sprite);
        Enter(sticky, player);
        Exit(sticky, player);
        Enter(b, player);
        Enter(c, player);
        Assert.True(door.gameObject.activeSelf);
        Enter(d, player);
        // Only with a, b, the sticky plate and both chained plates c and d done is the door
        // hidden.
        Assert.False(door.gameObject.activeSelf);

        // Cleared so that the next assert proves the sprite is set again when the lock falls back.
        doorSprite.sprite = null;
        Exit(c, player);
        Assert.True(door.gameObject.activeSelf);
        Assert.Same(halfOpen, doorSprite.sprite);
    }

    [Fact]
    public void Doors_hide_or_show_the_open_once_door_stays_open_levers_mirror_and_lights_show_their_sprites()
    {
        ReceiverDoor door = Door("Door"), inverted = Door("Inverted").Set("m_invert", true);
        // Inactive at the start, so a shown inverted door below can only come from its plate.
        inverted.gameObject.SetActive(false);
        ReceiverDoorOpenOnce once = new GameObject("Once").AddComponent<ReceiverDoorOpenOnce>();
        ReceiverLever lever = new GameObject("Lever").AddComponent<ReceiverLever>();
        Sprite on = new Sprite("On", 1, 1), off = new Sprite("Off", 1, 1);
        SpriteRenderer lamp = new GameObject("Lamp").AddComponent<SpriteRenderer>();
        lamp.sprite = on;
        ReceiverToggleLight light = lamp.gameObject.AddComponent<ReceiverToggleLight>().Set("m_spriteRenderer", lamp).Set("m_spriteOn", on).Set("m_spriteOff", off);
        GameObject[] plates = new ReceiverObject[] { door, inverted, once, lever, light }.Select(Plate).ToArray();
        GameObject player = Player();
        Step();
        // The lamp starts on the "On" sprite, so this shows that Start alone sets "Off".
        Assert.Same(off, lamp.sprite);

        foreach (GameObject plate in plates)
            Enter(plate, player);
        Assert.Equal(new[] { false, true, false }, Shown(door, inverted, once));
        // The active lever is mirrored by a y scale of -1.
        Assert.Equal(-1f, lever.transform.localScale.y);
        Assert.Same(on, lamp.sprite);

        foreach (GameObject plate in plates)
            Exit(plate, player);
        // The open-once door stays hidden after its plate is left.
        Assert.Equal(new[] { true, false, false }, Shown(door, inverted, once));
        Assert.Equal(1f, lever.transform.localScale.y);
        Assert.Same(off, lamp.sprite);
    }
}
