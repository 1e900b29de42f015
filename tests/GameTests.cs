using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes from the menu through the stand-in engine's frames.
public class GameTests
{
    public GameTests()
    {
        Scenes.Register();
        // Loaded outside a frame, so the previous test's objects, apart from any kept ones, are
        // destroyed and the menu is built at once; the frame then runs its Start methods.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    static string Scene => SceneManager.GetActiveScene().name;
    static ManagerScript Manager => GameObject.Find("Manager").GetComponent<ManagerScript>();
    static int EndState => GameObject.Find("endGameData").GetComponent<EndGameDataScript>().endState;
    static GameObject Bird => GameObject.Find("Birdwinged");

    static void Frames(int count, params KeyCode[] keys)
    {
        // The same keys are held every frame, so a key counts as newly pressed only in the first
        // of them.
        for (int i = 0; i < count; i++) Engine.Frame(keys);
    }

    static void Click(string button)
    {
        // Throws if no active object has that name, which fails the test.
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
    }

    /// <summary>
    /// False when the object is missing or inactive; otherwise it reads the object's first
    /// Behaviour, which for a button is its Text.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name)?.GetComponent<Behaviour>().enabled == true;

    static bool Quits(string button)
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Click(button);
        // Unsubscribed so that later tests do not count this handler.
        Application.quitting -= onQuit;
        return quit;
    }

    static string Printed(Action play)
    {
        TextWriter screen = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        play();
        Console.SetOut(screen);
        return printed.ToString();
    }

    // Play, then the first key ends the intro; the bird is free from the frame after.
    static void StartFlying()
    {
        Click("playGame");
        Frames(1, KeyCode.W);
        Frames(1);
    }

    static string FlyInto(string name)
    {
        // On the object's centre the distance is zero, so this frame's physics step reports a new
        // overlap, unless the pair already touched in the last step.
        Bird.transform.position = GameObject.Find(name).transform.position;
        return Printed(() => Frames(1));
    }

    static void FlyAway()
    {
        // The start point is clear of every solid, and one frame there ends all overlaps, so the
        // next FlyInto the same object counts again.
        Bird.transform.position = new Vector3(0, 1, 0);
        Frames(1);
    }

    static void Deliver(params string[] twigs)
    {
        foreach (string twig in twigs) FlyInto(twig);
        FlyInto("Nest");
        FlyAway();
    }

    // The end screen's Start shows one message and background, the frame after the load.
    static void AssertEndScreen(bool won)
    {
        Assert.Equal("EndScene", Scene);
        Frames(1);
        Assert.True(Shown(won ? "victoryMessage" : "energyDefeatMessage") && Shown(won ? "winBackground" : "loseBackground"));
        Assert.False(Shown(won ? "energyDefeatMessage" : "victoryMessage") || Shown(won ? "loseBackground" : "winBackground"));
    }

    static void RunOutOfEnergy()
    {
        // From full, at 0.6 a frame, 1000 energy lasts about 1667 frames; the cap of 5000 ends the
        // loop if the scene never changes, and the extra frame runs the end scene's Start.
        for (int i = 0; i < 5000 && Scene != "EndScene"; i++) Frames(1);
        Frames(1);
    }

    [Fact]
    public void MenuOpensGameAndHelpAndQuits()
    {
        GameObject endGameData = GameObject.Find("endGameData");
        Click("playGame");
        Assert.Equal("Test scene", Scene);
        // The menu's endGameData object is expected to survive the load into the game scene.
        Assert.Same(endGameData, GameObject.Find("endGameData"));
        // Outside a frame the menu is rebuilt at once, so the next Click finds its buttons without
        // a frame in between.
        SceneManager.LoadScene("MainMenu");
        Click("howToPlay");
        Assert.Equal("HowToPlay", Scene);
        SceneManager.LoadScene("MainMenu");
        Assert.True(Quits("quitGame"));
    }

    [Fact]
    public void HelpScreenReturnsToMenu()
    {
        Click("howToPlay");
        Click("mainMenu");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void IntroTrailsTargetUntilFirstKeyHandsOver()
    {
        Click("playGame");
        // 60 frames are 1.2 s at 0.02 s a frame.
        Frames(60);
        Transform camera = GameObject.Find("Main Camera").transform, target = GameObject.Find("IntroTarget").transform;
        Assert.True(Vector3.Distance(camera.position, target.position + new Vector3(0, 2, -8)) < 0.01f);
        Assert.True(target.forward.x > 0.3f);
        Assert.True(Shown("Logo") && GameObject.Find("Press Any Key").GetComponent<Text>() != null);
        Assert.False(Bird.GetComponent<PlayerScript>().enabled);
        // gameUI is inactive during the intro, and Find skips inactive objects.
        Assert.Null(GameObject.Find("gameUI"));

        Frames(1, KeyCode.W);
        Frames(1);
        Assert.Null(GameObject.Find("Logo").GetComponent<Text>());
        Assert.Null(GameObject.Find("Press Any Key").GetComponent<Text>());
        Assert.True(Bird.GetComponent<PlayerScript>().enabled);
        Assert.True(Shown("Energy"));
        Bird.transform.position = new Vector3(5, 1, 0);
        Frames(60);
        // The bird at (5, 1, 0) plus the follow offset (0, 2, -6) gives (5, 3, -6).
        Assert.True(Vector3.Distance(camera.position, new Vector3(5, 3, -6)) < 0.01f);
    }

    [Fact]
    public void FlightAnswersKeysAndWingsFlap()
    {
        StartFlying();
        Rigidbody body = Bird.GetComponent<Rigidbody>();
        Transform wing = GameObject.Find("LeftWing").transform;
        Quaternion flap = wing.localRotation;
        Frames(1, KeyCode.W);
        // The expected speeds trace as 10 × 0.02 = 0.2 for W, then + 20 × 0.02 with LeftShift and
        // − 0.2 for S, which gives 0.4.
        Assert.Equal(0.2f, body.velocity.z, 3);
        Assert.NotEqual(flap, wing.localRotation);
        Frames(1, KeyCode.W, KeyCode.LeftShift);
        Frames(1, KeyCode.S);
        Assert.Equal(0.4f, body.velocity.z, 3);
        Frames(1, KeyCode.Mouse0);
        Assert.Equal(0.2f, body.velocity.y, 3);
        Frames(1, KeyCode.Mouse1);
        Assert.Equal(0, body.velocity.y, 3);
        Frames(50, KeyCode.D);
        // 50 frames of D are 1 s at RotSpeed 90, a quarter turn from +z to +x; meanwhile the 0.4
        // forward speed, with no drag, moves the bird 0.008 a frame.
        Assert.Equal(1, Bird.transform.forward.x, 2);
        Assert.True(Bird.transform.position.z > 0.3f);
    }

    [Fact]
    public void EnergyDrainsFromFirstKeyUntilDefeat()
    {
        Click("playGame");
        Frames(100);
        // No key has been pressed yet, so energy is still full.
        Assert.Equal(1000, Manager.currentEnergy);
        Frames(1, KeyCode.W);
        Frames(49);
        // 50 frames from the first key cost 30, which is 0.6 a frame; the bar shows 970 / 1000.
        Assert.Equal(970, Manager.currentEnergy, 2);
        Assert.Equal(0.97f, Manager.Energy.fillAmount, 3);

        while (Manager.currentEnergy >= 0) Frames(1);
        Rigidbody body = Bird.GetComponent<Rigidbody>();
        Frames(1, KeyCode.W);
        Assert.Equal(0, body.velocity.z);
        AssertEndScreen(won: false);
    }

    [Fact]
    public void FlowerGivesOnceThenRegrowsAndGivesAgain()
    {
        StartFlying();
        Transform flower = GameObject.Find("Flower").transform;
        float energy = Manager.currentEnergy;
        string printed = FlyInto("Flower");
        // The frame that takes the boost also costs its 0.6.
        Assert.Equal(energy + 200 - 0.6f, Manager.currentEnergy, 2);
        Assert.Contains("sound energySound", printed);
        Assert.Contains("particles flowerPartciles", printed);
        Assert.Equal(0.01f, flower.localScale.x);

        FlyAway();
        energy = Manager.currentEnergy;
        FlyInto("Flower");
        // Touching the flower again before it regrows gives no boost, only the frame's cost.
        Assert.Equal(energy - 0.6f, Manager.currentEnergy, 2);
        FlyAway();
        // 150 frames are bloomdelay's 3 s, and 120 more let the flower grow back past 0.25.
        Frames(150 + 120);
        Assert.True(flower.localScale.x > 0.25f);
        energy = Manager.currentEnergy;
        FlyInto("Flower");
        Assert.Equal(energy + 200 - 0.6f, Manager.currentEnergy, 2);
    }

    [Fact]
    public void TwigsArePickedUpTwoAtMost()
    {
        StartFlying();
        string printed = FlyInto("Twig1");
        Assert.Null(GameObject.Find("Twig1"));
        Assert.Contains("particles leaves", printed);
        Assert.Contains("sound twigSnap", printed);
        Assert.True(Shown("Stick") && !Shown("SticksFull") && !Shown("stickFull"));
        FlyInto("Twig2");
        Assert.True(!Shown("Stick") && Shown("SticksFull") && Shown("stickFull"));
        FlyInto("Twig3");
        // A third twig stays in place while two are held.
        Assert.NotNull(GameObject.Find("Twig3"));
        Assert.Equal(2, Manager.sticksHeld);
    }

    [Fact]
    public void NestTakesHeldTwigsAndShowsTheStage()
    {
        StartFlying();
        // Touching the nest with no twigs gives no chime and no progress.
        Assert.DoesNotContain("upgradeChime", FlyInto("Nest"));
        Assert.Equal(0, Manager.sticksCollected);
        FlyAway();
        FlyInto("Twig1");
        FlyInto("Twig2");
        string printed = FlyInto("Nest");
        Assert.Contains("sound upgradeChime", printed);
        Assert.Contains("particles upgrade", printed);
        // Delivery moves the held twigs into the collected count and clears the full flag.
        Assert.Equal((2, 0, false), (Manager.sticksCollected, Manager.sticksHeld, Manager.maxSticksHeld));
        Assert.Null(GameObject.Find("nest1"));
        Assert.NotNull(GameObject.Find("nest2"));
    }

    [Fact]
    public void SeventhTwigWins()
    {
        StartFlying();
        Deliver("Twig1", "Twig2");
        Deliver("Twig3", "Twig4");
        Deliver("Twig5", "Twig6");
        // Six delivered twigs are not yet a win.
        Assert.Equal("Test scene", Scene);
        FlyInto("Twig7");
        FlyInto("Nest");
        AssertEndScreen(won: true);
    }

    [Fact]
    public void EndScreenPlaysAgainOrQuits()
    {
        StartFlying();
        RunOutOfEnergy();
        Assert.Equal(1, EndState);
        Click("playAgainButton");
        Assert.Equal("Test scene", Scene);
        // The end state is back to 0, and a key ends the new intro before energy runs out again.
        Assert.Equal(0, EndState);
        Frames(1, KeyCode.W);
        RunOutOfEnergy();
        Assert.True(Quits("exitGameButton"));
    }

    [Fact]
    public void WaterTextureScrolls()
    {
        Click("playGame");
        Frames(50);
        Material water = GameObject.Find("Water").GetComponent<Renderer>().material;
        // Time.time counts every frame since the process began, earlier tests included, so the
        // expected offset is read from it instead of being fixed.
        Assert.Equal(Time.time * 0.5f, water.GetTextureOffset("_MainTex").x, 4);
    }

    [Fact]
    public void LossInTheSameFrameAsTheWinEndsInDefeat()
    {
        StartFlying();
        Deliver("Twig1", "Twig2");
        Deliver("Twig3", "Twig4");
        Deliver("Twig5");
        FlyInto("Twig6");
        // Twigs 6 and 7 are now held, so delivering them completes the nest.
        FlyInto("Twig7");
        while (Manager.currentEnergy >= 0) Frames(1);
        // The drain loop stops at the first frame that leaves energy below zero, so this frame
        // both completes the nest and ends in defeat; the test expects defeat to prevail.
        string printed = FlyInto("Nest");
        Assert.Contains("Nest Complete", printed);
        Assert.Contains("Energy Gone", printed);
        Assert.Equal(1, EndState);
        AssertEndScreen(won: false);
    }
}
