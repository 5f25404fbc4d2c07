/*
 * Drives the game's scenes frame by frame and checks what happens in them and in what order. Tests
 * load a scene and advance it with Step. They then either assert state after a few frames or
 * gather event strings in a loop capped by a frame count and compare them with an expected
 * sequence. Scenes are registered after the base constructor resets Host, so each test starts from
 * the same state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;
using Xunit;

/// <summary>
/// The intro, the character switch, the level exit and the ending, in the scenes that the start
/// builds.
/// </summary>
public class FlowTests : SceneTest
{
    public FlowTests()
    {
        Game.RegisterScenes();
    }

    static void Load(string scene)
    {
        SceneManager.LoadSceneAsync(scene);
        Step();
    }

    /// <summary>
    /// Control counts as swapped only when all four checks hold: input enabled on one character and
    /// disabled on the other, IdleOnly cleared and set on their animators to match, and the camera
    /// following the controlled one.
    /// </summary>
    static void AssertControl(GameObject controlled, GameObject idle)
    {
        Assert.True(controlled.GetComponent<Platformer2DUserControl>().enabled);
        Assert.False(idle.GetComponent<Platformer2DUserControl>().enabled);
        Assert.False(controlled.GetComponent<Animator>().GetBool("IdleOnly"));
        Assert.True(idle.GetComponent<Animator>().GetBool("IdleOnly"));
        Assert.Same(controlled.transform, GameObject.Find("Camera").GetComponent<Camera2DFollow>().target);
    }

    [Fact]
    public void The_intro_fades_the_title_shows_both_jumps_and_loads_MAIN()
    {
        Load(Game.Opening);
        GameObject boy = GameObject.Find("Boy"), girl = GameObject.Find("Girl");
        Camera2DFollow camera = GameObject.Find("Camera").GetComponent<Camera2DFollow>();
        Transform target = camera.target;
        List<string> events = new List<string>();
        // Keeps only the first occurrence of each string, so a texture drawn at full alpha for
        // many frames is listed once; camera changes bypass it so that the camera's return to the
        // Boy is recorded again.
        void Note(string what)
        {
            if (!events.Contains(what))
                events.Add(what);
        }
        // At the default 1/60 s per Step, 60 * 30 frames are 30 simulated seconds; the loop ends
        // earlier once the opening is no longer the active scene.
        for (int frame = 0; frame < 60 * 30 && SceneManager.activeScene == Game.Opening; frame++)
        {
            Step();
            if (camera.target != target)
                events.Add("camera on " + (target = camera.target).gameObject.name);
            foreach (var (texture, alpha) in GUI.drawn)
            {
                // Only fully opaque or fully transparent draws are noted, so the steps in between
                // of a fade leave no entries.
                if (alpha == 1 || alpha == 0)
                    Note(texture.name + " at " + alpha);
            }
            if (boy.transform.position.y > 0)
                Note("Boy jumps");
            if (girl.transform.position.y > 0)
                Note("Girl jumps");
        }
        // Appending the final scene makes the comparison fail if the loop ran out of frames while
        // still in the opening.
        events.Add(SceneManager.activeScene);
        Assert.Equal(new[] { "Title at 1", "Title at 0", "Boy jumps", "camera on Girl", "Girl jumps", "camera on Boy", "MAIN" }, events);
    }

    [Fact]
    public void MAIN_gives_the_second_character_control_and_each_Switch_press_swaps_control_animation_and_camera()
    {
        Load("MAIN");
        GameObject boy = GameObject.Find("Boy"), girl = GameObject.Find("Girl");
        Step();
        AssertControl(girl, boy);
        Step();
        AssertControl(girl, boy);
        Input.Press("Switch");
        Step();
        AssertControl(boy, girl);
    }

    [Fact]
    public void Only_the_boy_reaching_the_exit_loads_ENDING_and_only_once()
    {
        Load("MAIN");
        GameObject boy = GameObject.Find("Boy"), exit = GameObject.Find("Exit");
        Step();
        Stay(exit, GameObject.Find("Girl"));
        Step();
        Assert.Equal("MAIN", SceneManager.activeScene);

        int loads = 0;
        SceneManager.Register("ENDING", () => loads++);
        // Plays for at most 300 frames, five seconds at the default step, and stops on the first
        // ENDING load counted by the registered callback.
        for (int frame = 0; frame < 60 * 5 && loads == 0; frame++)
        {
            Game.Play();
            Step();
        }
        Assert.True(boy.transform.position.x >= Game.ExitX);
        // Staying in the exit again after the load must not load ENDING a second time, so the
        // count must still be 1.
        Stay(exit, boy);
        Step();
        Assert.Equal(1, loads);
        Assert.Equal("ENDING", SceneManager.activeScene);
    }

    [Fact]
    public void The_ending_waits_for_the_stop_frame_then_removes_the_ground_freezes_and_shows_the_texts_and_end_picture()
    {
        Load("ENDING");
        GameObject ground = GameObject.Find("Ground"), characters = GameObject.Find("Characters");
        for (int frame = 0; frame < 10; frame++)
        {
            Game.Play();
            Step();
        }
        Assert.True(ground.activeSelf);
        Assert.Empty(GUI.drawn);

        List<string> events = new List<string>();
        void Note(string what)
        {
            if (!events.Contains(what))
                events.Add(what);
        }
        for (int frame = 0; frame < 60 * 30 && !events.Contains("EndPicture shown"); frame++)
        {
            Game.Play();
            Step();
            if (!ground.activeSelf)
                Note("ground gone");
            if (!characters.GetComponent<Animator>().enabled)
                Note("frozen at " + characters.GetComponent<SpriteRenderer>().sprite.name);
            // Any alpha below 1 counts as fading in, and Note keeps only the first of each string,
            // so a texture yields at most one fading entry and one shown entry.
            foreach (var (texture, alpha) in GUI.drawn)
                Note(texture.name + (alpha == 1 ? " shown" : " fading in"));
        }
        Assert.Equal(new[] { "ground gone", "frozen at Hug3", "Text1 shown", "Text2 fading in", "Text2 shown", "EndPicture fading in", "EndPicture shown" }, events);

        // A second later the last drawn texture must still be the end picture at full alpha, and
        // the characters must show the third entry of Game.s_endingFrames.
        Step(60);
        Assert.Equal(("EndPicture", 1f), (GUI.drawn[^1].texture.name, GUI.drawn[^1].alpha));
        Assert.Same(Game.s_endingFrames[2], characters.GetComponent<SpriteRenderer>().sprite);
    }
}
