// The host's part of the four scenes: builds in code the objects that each scene's scripts look up or
// expose, as the Unity scenes hold them. Art is a blank placeholder: a Renderer with nothing to draw.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Must run before the first LoadScene, which rejects names that are not registered.
    /// Registering again replaces the builders, so calling this once per test is harmless.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("HowToPlay", HowToPlay);
        SceneManager.AddScene("Test scene", Game);
        SceneManager.AddScene("EndScene", End);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        // Position is set before parenting, and SetParent keeps the world position, so x, y, z are
        // world coordinates: a wing made at (-0.5, 1, 0) under the bird at (0, 1, 0) sits at local
        // (-0.5, 0, 0).
        made.transform.position = new Vector3(x, y, z);
        if (parent != null) made.transform.SetParent(parent.transform);
        return made;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent: parent).AddComponent<T>();
    }

    // A Text the scene would fill holds its object's name.
    static Text Label(string name, GameObject parent = null)
    {
        Text label = Add<Text>(name, parent);
        label.text = name;
        return label;
    }

    static Button MakeButton(string name, Action onClick)
    {
        // The Button shares its object with a Text of the same name, so the screen print shows the
        // label and "click name" finds the button.
        Button button = Label(name).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    // A placeholder body the bird can fly into.
    static GameObject Solid(string name, float x, float y, float z, float radius)
    {
        GameObject solid = Make(name, x, y, z);
        solid.AddComponent<Renderer>();
        // Overlap uses this radius: a solid touches the bird (0.5) when their centres are no more
        // than the two radii apart.
        solid.AddComponent<SphereCollider>().radius = radius;
        return solid;
    }

    static void MainMenu()
    {
        // Made only in the menu; the tests expect this same object to remain after Play loads the
        // game scene.
        Add<EndGameDataScript>("endGameData");
        MainMenuScript menu = Add<MainMenuScript>("MainMenu");
        menu.playGame = MakeButton("playGame", menu.Play);
        menu.howToPlay = MakeButton("howToPlay", menu.HowToPlay);
        menu.quitGame = MakeButton("quitGame", menu.ExitGame);
    }

    static void HowToPlay()
    {
        HowToPlaySceneScript help = Add<HowToPlaySceneScript>("HowToPlay");
        help.mainMenu = MakeButton("mainMenu", help.MainMenu);
    }

    static void End()
    {
        EndSceneScript end = Add<EndSceneScript>("EndScene");
        end.loseBackground = Add<RawImage>("loseBackground");
        end.winBackground = Add<RawImage>("winBackground");
        end.energyDefeatMessage = Label("energyDefeatMessage");
        end.victoryMessage = Label("victoryMessage");
        end.playAgainButton = MakeButton("playAgainButton", end.PlayAgain);
        end.exitGameButton = MakeButton("exitGameButton", end.ExitGame);
    }

    static void Game()
    {
        GameObject bird = Solid("Birdwinged", 0, 1, 0, 0.5f);
        bird.tag = "Player";
        // The Rigidbody makes the bird the only body that moves and the only side that starts
        // overlap checks, so twigs, nest and flower only ever meet the bird.
        bird.AddComponent<Rigidbody>();
        PlayerScript player = bird.AddComponent<PlayerScript>();
        // With 0.02 s frames the tests' expectations fit these values: one frame of W adds 0.2 (10
        // × 0.02) to forward speed, and 50 frames of D turn 90 degrees (1 s × 90).
        player.RegularSpeed = 10;
        player.Speedmultiplier = 20;
        player.RotSpeed = 90;
        player.bird = bird;
        player.birdAudioSource = bird.AddComponent<AudioSource>();
        foreach (float side in new[] { -0.5f, 0.5f })
        {
            GameObject wing = Make(side < 0 ? "LeftWing" : "RightWing", side, 1, 0, bird);
            wing.AddComponent<Renderer>();
            Flappingwings flap = wing.AddComponent<Flappingwings>();
            flap.period = 0.1f;
            flap.angle = 30;
        }

        ManagerScript manager = Add<ManagerScript>("Manager");
        GameObject gameUI = Make("gameUI"), sticksUI = Make("SticksUI");
        manager.Energy = Add<Image>("Energy", gameUI);
        manager.Stick = Add<Image>("Stick", sticksUI);
        manager.SticksFull = Add<Image>("SticksFull", sticksUI);
        manager.stickFull = Label("stickFull", sticksUI);
        // Both start inactive, which hides them and their children from Find, from the screen
        // print and from frame calls until the intro hands over.
        gameUI.SetActive(false);
        sticksUI.SetActive(false);

        GameObject target = Make("IntroTarget", 0, 1, 5);
        target.AddComponent<Rotatescript>().rotspeed = 30;
        GameObject camera = Make("Main Camera", 0, 3, -6);
        Camerastart intro = camera.AddComponent<Camerastart>();
        intro.targetcamera = target.transform;
        intro.offset = new Vector3(0, 2, -8);
        intro.Logo = Label("Logo");
        CameraScript follow = camera.AddComponent<CameraScript>();
        // Disabled, so it neither starts nor updates during the intro; the tests expect the camera
        // to follow at this offset afterwards.
        follow.enabled = false;
        follow.PlayerPos = bird;
        follow.offset = new Vector3(0, 2, -6);
        follow.gameUI = gameUI;
        follow.SticksUI = sticksUI;
        Text prompt = Label("Press Any Key");
        prompt.gameObject.AddComponent<WordFlash>();
        prompt.gameObject.AddComponent<TextFade>().color = new Color(1, 1, 1, 1);

        NestScript nest = Solid("Nest", 0, 1, -3, 1).AddComponent<NestScript>();
        nest.upgrade = Add<ParticleSystem>("upgrade", nest.gameObject);
        nest.upgradeChime = new AudioClip { name = "upgradeChime" };
        GameObject[] stages = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // All seven stages sit at the nest's position as its children; the tests expect nest1
            // gone and nest2 present after the first delivery.
            stages[i] = Make("nest" + (i + 1), 0, 1, -3, nest.gameObject);
            stages[i].AddComponent<Renderer>();
        }
        (nest.nest1, nest.nest2, nest.nest3, nest.nest4, nest.nest5, nest.nest6, nest.nest7) = (stages[0], stages[1], stages[2], stages[3], stages[4], stages[5], stages[6]);

        // One particle system and one clip are shared by every twig.
        ParticleSystem leaves = Add<ParticleSystem>("leaves");
        AudioClip twigSnap = new AudioClip { name = "twigSnap" };
        for (int i = 0; i < 7; i++)
        {
            // Twigs stand at z 3, 5, … 15, two apart, so no two overlap (1 < 2). The bird's start
            // at (0, 1, 0) is 3 from Twig1 and 3 from the nest (radii 1.5), clear of both.
            TwigTriggerScript twig = Solid("Twig" + (i + 1), 0, 1, 3 + 2 * i, 0.5f).AddComponent<TwigTriggerScript>();
            twig.leaves = leaves;
            twig.twigSnap = twigSnap;
        }

        GrowTestScript flower = Solid("Flower", 0, 3, 0, 0.5f).AddComponent<GrowTestScript>();
        // Scale starts at maxDimension; the tests expect it to drop to minDimension after the
        // boost is taken, and bloomdelay 3 is 150 frames. At (0, 3, 0) the flower is 2 from the
        // bird's start, beyond the 1 that the radii need.
        flower.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        flower.growSpeed = 1;
        flower.maxDimension = 0.3f;
        flower.minDimension = 0.01f;
        flower.bloomdelay = 3;
        flower.energyboost = 200;
        flower.Manager = manager.gameObject;
        flower.flowerPartciles = Add<ParticleSystem>("flowerPartciles", flower.gameObject);
        flower.energySound = new AudioClip { name = "energySound" };

        // The test expects the texture offset's x to be Time.time × 0.5.
        Make("Water", 0, -2, 0).AddComponent<Renderer>().gameObject.AddComponent<FlowingWater>().scrollSpeed = 0.5f;
    }
}
