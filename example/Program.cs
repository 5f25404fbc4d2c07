// The start: the engine's part for the game's scenes. It registers the opening scene, "MAIN" and
// "ENDING", built from the game's scripts with just the objects that they reference and blank art,
// loads the opening scene and steps frames of 1/60 s, playing the player, the physics and the
// characters' animation where the scenes need them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;

public static class Game
{
    public const string Opening = "START";
    public const float ExitX = 6f;
    const int MaxFrames = 60 * 60;

    /// <summary>
    /// The characters' animation in the ending; the stop frame is the third.
    /// </summary>
    public static Sprite[] s_endingFrames;

    public static void RegisterScenes()
    {
        SceneManager.Register(Opening, BuildOpening);
        SceneManager.Register("MAIN", BuildMain);
        SceneManager.Register("ENDING", BuildEnding);
    }

    static void BuildOpening()
    {
        GameObject boy = Character("Boy", 0);
        GameObject girl = Character("Girl", 8);
        boy.AddComponent<PlatformerCharacter2D>();
        girl.AddComponent<PlatformerCharacter2D>();
        GameObject camera = Camera(boy);
        camera.AddComponent<StartScript>().Set("m_startTexture", new Texture2D("Title")).Set("m_boy", boy).Set("m_girl", girl);
    }

    static void BuildMain()
    {
        GameObject boy = Player("Boy", 0);
        GameObject girl = Player("Girl", 2);
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera2DFollow>();
        ChangeCharacters change = camera.AddComponent<ChangeCharacters>();
        change.m_char1 = boy;
        change.m_char2 = girl;
        GameObject exit = new GameObject("Exit");
        exit.transform.position = new Vector3(ExitX, 0);
        exit.AddComponent<SwitchSceneTrigger>().Set("m_triggerObject", boy);
    }

    static void BuildEnding()
    {
        s_endingFrames = new[] { new Sprite("Hug1", 2, 2), new Sprite("Hug2", 2, 2), new Sprite("Hug3", 2, 2), new Sprite("Hug4", 2, 2) };
        GameObject characters = Character("Characters", 0);
        characters.AddComponent<SpriteRenderer>().sprite = s_endingFrames[0];
        GameObject ground = new GameObject("Ground");
        Camera(characters).AddComponent<EndScript>()
            .Set("m_endPicture", new Texture2D("EndPicture")).Set("m_Text1", new Texture2D("Text1")).Set("m_Text2", new Texture2D("Text2"))
            .Set("m_characters", characters).Set("m_spriteToStopAt", s_endingFrames[2]).Set("m_groundToRemove", ground);
    }

    static GameObject Character(string name, float x)
    {
        GameObject character = new GameObject(name);
        character.transform.position = new Vector3(x, 0);
        character.AddComponent<Animator>();
        return character;
    }

    static GameObject Player(string name, float x)
    {
        GameObject player = Character(name, x);
        player.tag = "Player";
        player.AddComponent<CircleCollider2D>();
        player.AddComponent<Platformer2DUserControl>();
        return player;
    }

    static GameObject Camera(GameObject target)
    {
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera2DFollow>().target = target.transform;
        return camera;
    }

    /// <summary>
    /// What the player, the physics and the animation do before a frame. In MAIN: Switch, so that the
    /// boy has control, then right until he stands in the exit. In ENDING: the characters' animation
    /// at ten frames a second until its Animator stops.
    /// </summary>
    public static void Play()
    {
        if (SceneManager.activeScene == "MAIN")
        {
            GameObject boy = GameObject.Find("Boy");
            if (GameObject.Find("Girl").GetComponent<Platformer2DUserControl>().enabled)
                Input.Press("Switch");
            else
                Input.SetAxis("Horizontal", 1);
            if (boy.transform.position.x >= ExitX)
                GameObject.Find("Exit").SendMessage("OnTriggerStay2D", boy.GetComponent<CircleCollider2D>());
        }
        else if (SceneManager.activeScene == "ENDING")
        {
            GameObject characters = GameObject.Find("Characters");
            if (characters.GetComponent<Animator>().enabled)
                characters.GetComponent<SpriteRenderer>().sprite = s_endingFrames[(int)(Time.time * 10) % s_endingFrames.Length];
        }
    }

    public static int Main()
    {
        RegisterScenes();
        SceneManager.LoadSceneAsync(Opening);
        string scene = null;
        Transform target = null;
        HashSet<Texture2D> seen = new HashSet<Texture2D>();
        for (int frame = 0; frame < MaxFrames; frame++)
        {
            Play();
            Host.Step(1f / 60);
            string at = "[" + Time.time.ToString("0.00") + " s] ";
            if (scene != SceneManager.activeScene)
                Console.WriteLine(at + "scene " + (scene = SceneManager.activeScene) + " loaded");
            Transform now = GameObject.Find("Camera").GetComponent<Camera2DFollow>().target;
            if (target != now && now != null)
                Console.WriteLine(at + "camera follows " + (target = now).gameObject.name);
            foreach (var (texture, alpha) in GUI.drawn.Where(d => seen.Add(d.texture)))
                Console.WriteLine(at + "drawn: " + texture + " at alpha " + alpha.ToString("0.00"));
            if (GUI.drawn.Any(d => d.texture.name == "EndPicture" && d.alpha == 1))
                return 0;
        }
        Console.WriteLine("The end picture was not drawn at full alpha within " + MaxFrames + " frames");
        return 1;
    }
}
