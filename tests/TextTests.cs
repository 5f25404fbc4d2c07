/*
 * Checks that speech bubbles queue up, follow their speaker and park when done, and that triggers,
 * toggles and pop-up-all components hand bubbles to a speaker. Speaker makes a Player-tagged
 * object with a sprite and a TextPopUp. Bubble records each bubble it makes, and Over searches
 * those records for the one whose parent is the speaker. Time advances in explicit steps, often
 * 0.25 s, so each assert falls at a known point in a bubble's showing time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Speech bubbles.
/// </summary>
public class TextTests : SceneTest
{
    /// <summary>
    /// Tests expect a bubble that is not being shown to be parented to this object and to sit at
    /// (0, 0).
    /// </summary>
    readonly Transform m_parked;
    readonly List<GameObject> m_bubbles = new List<GameObject>();

    public TextTests()
    {
        m_parked = new GameObject("SpeechBubbles").transform;
    }

    static TextPopUp Speaker(string name)
    {
        GameObject speaker = Player(name);
        speaker.AddComponent<SpriteRenderer>().sprite = new Sprite(name, 1, 2);
        return speaker.AddComponent<TextPopUp>();
    }

    GameObject Bubble(string name)
    {
        GameObject bubble = new GameObject(name);
        m_bubbles.Add(bubble);
        return bubble;
    }

    /// <summary>
    /// The bubble shown over the owner, if any.
    /// </summary>
    string Over(TextPopUp owner)
    {
        // SingleOrDefault gives null when no bubble is over the owner and throws if two are, so
        // every call also checks that at most one bubble shows.
        return m_bubbles.Where(b => b.transform.parent == owner.transform).Select(b => b.name).SingleOrDefault();
    }

    [Fact]
    public void Bubbles_show_one_at_a_time_over_their_owner_for_their_time_then_park_first_in_first_out()
    {
        TextPopUp girl = Speaker("Girl");
        girl.transform.position = new Vector3(3, 0);
        GameObject first = Bubble("First"), second = Bubble("Second"), third = Bubble("Third");
        girl.PopUpText(first, 0.5f);
        girl.PopUpText(second, 0.5f);
        girl.PopUpText(third, 0.5f, 0.5f, 3f);
        Assert.Equal("First", Over(girl));
        // With the default offsets, the bubble sits one unit right of and two units above the
        // owner at (3, 0).
        Assert.Equal((4f, 2f), At(first));

        girl.transform.position = new Vector3(5, 0);
        Step(1, 0.25f);
        // Moving the owner to (5, 0) carries the shown bubble to (6, 2) on the next step.
        Assert.Equal((6f, 2f), At(first));
        Step(1, 0.25f);
        Assert.Same(m_parked, first.transform.parent);
        Assert.Equal((0f, 0f), At(first));
        Assert.Equal("Second", Over(girl));
        Assert.Equal((6f, 2f), At(second));
        Step(2, 0.25f);
        Assert.Equal("Third", Over(girl));
        // The extra arguments of the third call place this bubble at (5 + 0.5, 0 + 3) instead of
        // the default offset.
        Assert.Equal((5.5f, 3f), At(third));
        Step(2, 0.25f);
        Assert.Null(Over(girl));

        // With overpop the new bubble shows at once, and the shown one goes back to the queue.
        girl.PopUpText(first, 0.5f);
        girl.PopUpText(second, 0.5f, true);
        Assert.Equal("Second", Over(girl));
        Assert.Same(m_parked, first.transform.parent);
        // Two quarter-second steps end the second bubble's 0.5 s, and the first bubble, which went
        // back to the queue, then shows again.
        Step(2, 0.25f);
        Assert.Equal("First", Over(girl));
    }

    [Fact]
    public void A_text_trigger_shows_its_bubble_over_the_player_that_touched_it_once_within_the_cooldown()
    {
        TextPopUp boy = Speaker("Boy");
        GameObject boxed = new GameObject("Boxed") { tag = "Player" };
        boxed.AddComponent<Collider2D>();
        GameObject trigger = new GameObject("Trigger");
        trigger.AddComponent<TextTrigger>().Set("m_textbubble", Bubble("Hello"));
        Step();

        Enter(trigger, boxed);
        Assert.Null(Over(boy));
        // The boxed object has no TextPopUp and got no bubble, while the boy's collision shows the
        // bubble over him at once.
        Touch(trigger, boy.gameObject);
        Assert.Equal("Hello", Over(boy));
        Enter(trigger, boy.gameObject);
        // The entry right after the first showing adds no second showing, so 2.1 s later nothing
        // is over the boy.
        Step(1, 2.1f);
        Assert.Null(Over(boy));
    }

    [Fact]
    public void Pop_up_all_sends_every_bubble_at_start_and_they_show_in_turn()
    {
        TextPopUp girl = Speaker("Girl"), boy = Speaker("Boy");
        new GameObject("All").AddComponent<TextPopUpAll>().Set("m_textbubbles", new[] { Bubble("A"), Bubble("B") }).Set("m_target", girl.gameObject);
        new GameObject("All4").AddComponent<TextPopUpAll4>().Set("m_target", boy.gameObject)
            .Set("m_textbubble0", Bubble("C")).Set("m_textbubble1", Bubble("D")).Set("m_textbubble2", Bubble("E")).Set("m_textbubble3", Bubble("F"));

        List<string> girlSaid = new List<string>(), boySaid = new List<string>();
        for (int frame = 0; frame < 8; frame++)
        {
            // Over is sampled after each 0.25 s step: the girl shows B only in the first sample,
            // while the boy's four bubbles appear in order and none is left by the eighth sample.
            Step(1, 0.25f);
            girlSaid.Add(Over(girl));
            boySaid.Add(Over(boy));
        }
        Assert.Equal(new[] { "B", null, null, null, null, null, null, null }, girlSaid);
        Assert.Equal(new[] { "C", "D", "D", "E", "E", "F", "F", null }, boySaid);
    }

    [Fact]
    public void Text_toggles_show_a_bubble_when_their_activator_fires_and_drop_calls_within_the_cooldown()
    {
        GameObject player = Player();
        TextPopUp girl = Speaker("Girl"), boy = Speaker("Boy");
        TextToggle toggle = new GameObject("Sign").AddComponent<TextToggle>().Set("m_textbubble", Bubble("Line")).Set("m_target", girl.gameObject);
        TextToggleRandomOO4 random = new GameObject("Mutter").AddComponent<TextToggleRandomOO4>().Set("m_target", boy.gameObject)
            .Set("m_textbubble0", Bubble("W")).Set("m_textbubble1", Bubble("X")).Set("m_textbubble2", Bubble("Y")).Set("m_textbubble3", Bubble("Z"));
        GameObject plate = new GameObject("Plate");
        plate.AddComponent<ActivatorDoubleTrigger>().Set("m_receiver", toggle).Set("m_receiver2", random);
        string[] four = { "W", "X", "Y", "Z" };
        Step();

        Enter(plate, player);
        Assert.Equal("Line", Over(girl));
        Assert.Contains(Over(boy), four);
        Exit(plate, player);
        // After this wait, the next entry shows nothing on either speaker; a second later the exit
        // shows a bubble only over the boy, and the entry after that brings the girl's line back.
        Step(1, 2.1f);
        Enter(plate, player);
        Assert.Null(Over(girl));
        Assert.Null(Over(boy));

        Step(1, 1f);
        Exit(plate, player);
        Assert.Null(Over(girl));
        Assert.Contains(Over(boy), four);
        Enter(plate, player);
        Assert.Equal("Line", Over(girl));
    }
}
