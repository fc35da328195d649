// One test a job of shared/JOBS.md, through the scenes that example/ builds, driven as the start does.
// The engine's state is static, so the tests run one at a time, each from a scene load.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own writer and Said counts
    /// only that test's lines. The static engine state, PlayerPrefs included, still carries over
    /// between tests.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        Scenes.Register();
    }

    private static GameObject Bean => GameObject.FindGameObjectWithTag("Player");

    /// <summary>
    /// Engine.objects is kept in creation order, so Find gives the first-made active object of a
    /// name and All keeps that order.
    /// </summary>
    private static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

    private static GameObject[] All(string name) => Engine.objects.Where(o => o.activeSelf && o.name == name).ToArray();

    private static string Label(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>
    /// A line counts only when it equals the given text exactly.
    /// </summary>
    private int Said(string line) => output.ToString().Split('\n').Count(l => l == line);

    private static void Game()
    {
        SceneManager.LoadScene(1);
        // Ten frames after loading let every script start and the first cups be laid before a test
        // looks.
        Engine.Frames(10);
    }

    private static void Move(float x, float y = 0)
    {
        Bean.transform.position = new Vector3(x, y);
        Engine.Frame();
    }

    private static void Hit(GameObject other)
    {
        Engine.Collide(Bean, other);
        Engine.Frame();
    }

    private static void Touch(TouchPhase phase, float x, float y, int frames = 1)
    {
        // A single touch is held for the given number of frames and then cleared, as the start's
        // touch command does.
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Frames(frames);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void MenuButtons()
    {
        SceneManager.LoadScene(0);
        var menu = Find("menu").GetComponent<mainmenumechanim>();
        menu.About();
        menu.BackAbout();
        menu.Play();
        // Play is expected to remove the stand at once, without a frame.
        Assert.Null(Find("stand"));
        Assert.Equal(1, Said("menu: trigger About"));
        Assert.Equal(1, Said("menu: trigger Back"));
        menu.Exit();
        Assert.False(Application.isPlaying);
        // isPlaying is static, so it is put back for the tests that follow.
        Application.isPlaying = true;
    }

    [Fact]
    public void FallingOntoTheFloorStartsTheGame()
    {
        SceneManager.LoadScene(0);
        Find("menu").GetComponent<mainmenumechanim>().Play();
        // One collision with the menu floor plus one frame are enough to load the game.
        Hit(Find("floor"));
        Assert.Equal(1, Said("scene 1 loaded"));
        Assert.NotNull(Find("cupspawner"));
    }

    [Fact]
    public void SocialButtonsOpenTheirPages()
    {
        SceneManager.LoadScene(0);
        var social = Find("menu").GetComponent<socialmediabutton>();
        social.Facebook();
        social.Twitter();
        social.Youtube();
        social.SeldeBex();
        var pages = output.ToString().Split('\n').Where(l => l.StartsWith("open https://")).ToArray();
        // The four links must be distinct and come in the order the four handlers were called.
        Assert.Equal(4, pages.Distinct().Count());
        Assert.Contains("facebook", pages[0]);
        Assert.Contains("twitter", pages[1]);
        Assert.Contains("youtube", pages[2]);
        Assert.Contains("play.google", pages[3]);
    }

    [Fact]
    public void OneMusicAndOneSplashAcrossScenes()
    {
        foreach (var scene in new[] { 0, 1, 0 })
        {
            // Scenes 0, 1 and 0 load in turn, with a frame after each, and every step must leave
            // exactly one music and one splash.
            SceneManager.LoadScene(scene);
            Engine.Frame();
            Assert.Single(GameObject.FindGameObjectsWithTag("music"));
            Assert.Single(GameObject.FindGameObjectsWithTag("splash"));
        }
    }

    [Fact]
    public void SwipeFlingsTheBean()
    {
        Game();
        var body = Bean.GetComponent<Rigidbody2D>();
        Touch(TouchPhase.Began, 100, 100);
        Touch(TouchPhase.Moved, 300, 250, 20);
        // Began at (100, 100) then Moved to (300, 250) over 20 frames gives an x push of 200/60 ≈
        // 3.333. That is the 200 x-difference times deltaTime, counted once in total and not 20
        // times over.
        Assert.Equal(200f / 60, body.force.x, 3);
        Assert.Equal(1, Said("tosssound: sound plays"));
        Touch(TouchPhase.Ended, 400, 300);
        // The release adds the whole drag from the start point, (400−100, 300−100) = (300, 200),
        // times 1/60. So x is 200/60 + 300/60 = 500/60, and y is 150/60 + 200/60 = 350/60.
        Assert.Equal(500f / 60, body.force.x, 3);
        Assert.Equal(350f / 60, body.force.y, 3);
        // Holding still or a cancel before the release drops the last push.
        foreach (var phase in new[] { TouchPhase.Stationary, TouchPhase.Canceled })
        {
            float before = body.force.x;
            Touch(TouchPhase.Began, 100, 100);
            Touch(TouchPhase.Moved, 300, 250, 20);
            Touch(phase, 300, 250);
            Touch(TouchPhase.Ended, 400, 300);
            // Each round adds only the 200/60 of the Moved push.
            Assert.Equal(before + 200f / 60, body.force.x, 3);
        }
    }

    [Fact]
    public void CameraFollowsTheBeanAndANewGameClearsSkips()
    {
        // A count of 4 is stored beforehand, so the test can see the game's start reset Multi to
        // 0.
        PlayerPrefs.SetInt("Multi", 4);
        Game();
        Assert.Equal(0, PlayerPrefs.GetInt("Multi"));
        Move(5, 2);
        var camera = Find("camera").transform.position;
        // The camera is expected at the bean's x and y, with z fixed at -5.
        Assert.Equal((5f, 2f, -5f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void CupsAreLaidAhead()
    {
        PlayerPrefs.SetInt("Highscore", 7);
        Game();
        var cups = All("cup");
        Assert.Equal(8, cups.Length);
        Assert.Equal(8, Find("cupspawner").GetComponent<cupspawnerscript>().cups.Count);
        float x = Bean.transform.position.x;
        foreach (var cup in cups.Take(3))
        {
            // Each of the first three cups lies 7.9 to 13 units right of the one before, the first
            // measured from the bean, and between y = -6 and 0.9.
            Assert.InRange(cup.transform.position.x - x, 7.9f, 13);
            Assert.InRange(cup.transform.position.y, -6, 0.9f);
            x = cup.transform.position.x;
        }
        // Both best-score labels show the stored Highscore of 7.
        Assert.Equal("7", Label("highscore"));
        Assert.Equal("7", Label("finalhighscore"));
    }

    [Fact]
    public void LandingAfterTwoSkippedCupsAtMultiplierThree()
    {
        Game();
        Hit(Find("liquid"));
        Hit(Find("liquid"));
        // Two liquid hits raise the multiplier from 1 to 3.
        Assert.Equal("3", Label("multiplier"));
        var cup = All("cup")[2];
        Move(cup.transform.position.x, cup.transform.position.y);
        Hit(cup);
        // Landing in the third cup at multiplier 3 is expected to show 21 on both the score and
        // the final score labels. A second hit on the same cup adds nothing.
        Assert.Equal("21", Label("score"));
        Assert.Equal("21", Label("finalscore"));
        Assert.True(Find("camera").transform.position.x > Bean.transform.position.x);
        Hit(cup);
        Assert.Equal("21", Label("score"));
    }

    [Fact]
    public void SkippedCupsCountOnceAndNotWhenLandedIn()
    {
        Game();
        var cups = All("cup");
        Move(cups[0].transform.position.x);
        Hit(cups[0]);
        // Cup 0 was landed in, so passing 3.1 units beyond it adds no skip. Cup 1 counts only once
        // the bean is more than 3 units past it, so 2.9 is not enough.
        Move(cups[0].transform.position.x + 3.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Multi"));
        Move(cups[1].transform.position.x + 2.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("Multi"));
        Move(cups[1].transform.position.x + 3.1f);
        // Three more frames check that the one skip is counted only once.
        Engine.Frames(3);
        Assert.Equal(1, PlayerPrefs.GetInt("Multi"));
    }

    [Fact]
    public void ComboBarRisesDrainsStepsDownAndEnds()
    {
        Game();
        Hit(Find("liquid"));
        Assert.Equal("2", Label("multiplier"));
        // One liquid hit gives multiplier 2 with the bar at 0.999 after its frame. The second hit
        // gives 3 with the bar at 0.4985.
        Assert.Equal(0.999f, Find("multiplier").GetComponent<Image>().fillAmount, 3);
        Hit(Find("liquid"));
        Assert.Equal("3", Label("multiplier"));
        Assert.Equal(0.4985f, Find("multiplier").GetComponent<Image>().fillAmount, 3);
        // Left alone, the bar drains: within 340 frames the multiplier steps back to 2, and within
        // 500 more it reaches 1 with the bar empty.
        Engine.Frames(340);
        Assert.Equal("2", Label("multiplier"));
        Engine.Frames(500);
        Assert.Equal("1", Label("multiplier"));
        Assert.Equal(0, Find("multiplier").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void OldCupsAndTilesGoAndNewTilesCome()
    {
        Game();
        var first = All("cup")[0];
        float x = first.transform.position.x;
        Move(x + 39.9f);
        Assert.Contains(first, All("cup"));
        // A cup goes once the bean is more than 40 units past it; at 39.9 it stays. A new cup
        // keeps the count at eight after the next frame.
        Move(x + 40.1f);
        Engine.Frame();
        Assert.DoesNotContain(first, All("cup"));
        Assert.Equal(8, All("cup").Length);

        Game();
        Move(1.9f);
        // Tiles are 19.5 apart. Two exist at the start, a third at 39 appears once the bean passes
        // x = 2, and the tile at 0 goes once the bean passes 60.
        Assert.Equal(new[] { 0f, 19.5f }, All("tile").Select(t => t.transform.position.x));
        Move(2.1f);
        Assert.Equal(new[] { 0f, 19.5f, 39f }, All("tile").Select(t => t.transform.position.x));
        Move(59.9f);
        Assert.Equal(0, All("tile")[0].transform.position.x);
        Move(60.1f);
        Assert.Equal(19.5f, All("tile")[0].transform.position.x);
    }

    [Fact]
    public void GameOverKeepsTheBestScoreAndShowsAnAdEveryFifthGame()
    {
        PlayerPrefs.SetInt("Highscore", 5);
        PlayerPrefs.SetInt("gamesPlayed", 3);
        Game();
        // With 3 games already counted, this fourth game shows no ad, keeps the higher stored best
        // of 5 and removes the death border.
        Hit(Find("deathborder"));
        Assert.Equal(1, Said("gameover: trigger Dead"));
        Assert.Equal(5, PlayerPrefs.GetInt("Highscore"));
        Assert.Equal(4, PlayerPrefs.GetInt("gamesPlayed"));
        Assert.Equal(0, Said("ad shows"));
        Assert.Null(Find("deathborder"));

        Game();
        var cup = All("cup")[0];
        Move(cup.transform.position.x);
        Hit(cup);
        PlayerPrefs.SetInt("Highscore", 0);
        Hit(Find("deathborder"));
        // The fifth game shows an ad and resets the count to 0, and its score of 1 beats the
        // lowered best of 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore"));
        Assert.Equal(1, Said("ad shows"));
        Assert.Equal(0, PlayerPrefs.GetInt("gamesPlayed"));
    }

    [Fact]
    public void GameOverButtonsRestartOrGoToTheMenu()
    {
        Game();
        var cup = All("cup")[0];
        Move(cup.transform.position.x);
        Hit(cup);
        Assert.Equal("1", Label("score"));
        Find("gameover").GetComponent<maingamemechanim>().Restart();
        Engine.Frame();
        // Restart reloads scene 1, the second load in this test, with the score label back at 0.
        // Menu then loads scene 0, where the stand is back.
        Assert.Equal(2, Said("scene 1 loaded"));
        Assert.Equal("0", Label("score"));
        Find("gameover").GetComponent<maingamemechanim>().Menu();
        Assert.Equal(1, Said("scene 0 loaded"));
        Assert.NotNull(Find("stand"));
    }
}
