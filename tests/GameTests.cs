/*
 * Plays the game through Player.Command as typed lines and checks scene objects, PlayerPrefs and
 * captured console output. The constructor loads a fresh main menu and then sends console output
 * to a StringWriter, so lines printed by later commands, such as ad and URL lines, can be counted.
 * Play walks from the menu through level selection and control selection into GamePlay, then
 * clears the capture so counts cover only the level. Statics carry over between tests, so the
 * constructor resets the time scale and the sound and music flags, and tests set UnLockedLevels
 * where they depend on it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Drives the game as a user types it. Statics live for the whole run, so the tests stay in one
// class (run one at a time) and each sets what it depends on.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Time.timeScale = 1;
        mainMenuCanvas.sound = mainMenuCanvas.music = true;
        Player.Start();
        // Set after Start, so the launch screen is not in the capture.
        Console.SetOut(output);
    }

    static void Type(params string[] lines)
    {
        foreach (var line in lines) Player.Command(line);
    }

    /// <summary>
    /// Unlike the player's lookups, this searches all objects, active or not, so tests can read
    /// activeSelf on hidden ones. It throws if no object has the name.
    /// </summary>
    static GameObject Find(string name) => SceneManager.objects.First(o => o.name == name);
    static float Volume => Camera.main.GetComponent<AudioSource>().volume;
    static string LevelImage => Find("Level_Image_Display").GetComponent<Image>().sprite.name;
    static bool Locked => Find("Level_Locked").GetComponent<Image>().enabled;
    static string Timer => Find("Timer_Text").GetComponent<Text>().text;
    /// <summary>
    /// Counts whole lines equal to the text after trimming, such as each "interstitial ad shown".
    /// </summary>
    static int Count(string text, string line) => text.Split('\n').Count(l => l.Trim() == line);

    // From the main menu to the game play of a level, with that level the highest unlocked.
    void Play(int level)
    {
        PlayerPrefs.SetInt("UnLockedLevels", level);
        Type("pressPlay");
        // Level 1 is shown first, so level - 1 presses reach the level: Play(2) presses once.
        for (var i = 1; i < level; i++) Type("OnForward");
        // OnSelect loads control selection, and SteeringButton loads GamePlay.
        Type("OnSelect", "SteeringButton");
        Assert.Equal("GamePlay", SceneManager.loaded);
        output.GetStringBuilder().Clear();
    }

    [Fact]
    public void SoundOffMutesTheCameraHereAndInTheNextScene()
    {
        Type("pressSoundOff");
        Assert.True(Find("soundOn").activeSelf);
        Assert.False(Find("soundOff").activeSelf);
        // Sound off zeroes the camera's volume, and the next scene's new camera reads 0 as well.
        Assert.Equal(0, Volume);
        Type("pressPlay");
        Assert.Equal(0, Volume);
        Type("OnBack", "pressSoundOn");
        Assert.False(Find("soundOn").activeSelf);
        Assert.Equal(1, Volume);
    }

    [Fact]
    public void MusicOffHidesTheMusicInEachScene()
    {
        Type("pressMusicOff");
        Assert.False(Find("BGmusic").activeSelf);
        Assert.True(Find("musicOn").activeSelf);
        Type("pressPlay");
        Assert.False(Find("music").activeSelf);
        Type("OnBack");
        Assert.False(Find("BGmusic").activeSelf);
        Type("pressMusicOn");
        Assert.True(Find("BGmusic").activeSelf);
        Assert.False(Find("musicOn").activeSelf);
    }

    [Fact]
    public void LeavingTheMainMenu()
    {
        // Escape is held for the frames of one Step, which is enough to open the quit box.
        Type("key escape");
        Assert.True(Find("quitBox").activeSelf);
        Type("pressNo");
        Assert.False(Find("quitBox").activeSelf);
        Assert.Equal(1, Count(output.ToString(), "interstitial ad shown"));
        Type("pressRateUs", "pressMoreApps");
        Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.schoolbus", output.ToString());
        Assert.Contains("open: https://play.google.com/store/apps/dev?id=0000000000000000000", output.ToString());
        Type("pressYes");
        Assert.False(Application.isPlaying);
        // isPlaying is static, and later tests expect it true.
        Application.isPlaying = true;
        Type("pressPlay");
        Assert.Equal("levelSelection", SceneManager.loaded);
    }

    [Fact]
    public void BrowsingLevelsFollowsTheUnlockedOnes()
    {
        PlayerPrefs.SetInt("UnLockedLevels", 2);
        // With two levels unlocked, one OnForward reaches level 2 and stores it as LevelNo.
        Type("pressPlay", "OnForward");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("level2", LevelImage);
        Assert.False(Locked);
        Type("OnForward");
        Assert.Equal("level3", LevelImage);
        Assert.True(Locked);
        Type("OnBackward");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("level2", LevelImage);
        Assert.False(Locked);
    }

    [Fact]
    public void BrowsingStartsAtLevelOneAndStopsAtBothEnds()
    {
        // A stale LevelNo of 7 and no unlocked levels are expected to be reset to level 1 on
        // entering level selection.
        PlayerPrefs.SetInt("LevelNo", 7);
        PlayerPrefs.SetInt("UnLockedLevels", 0);
        Type("pressPlay");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.False(Locked);
        Type("OnBackward");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("level1", LevelImage);
        // Twelve presses must stop at level 10, the last of the ten sprites.
        for (var i = 0; i < 12; i++) Type("OnForward");
        Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("level10", LevelImage);
    }

    [Fact]
    public void ChoosingALevel()
    {
        PlayerPrefs.SetInt("UnLockedLevels", 1);
        // Only level 1 is unlocked, so selecting level 2 keeps the scene and opens the locked
        // dialog.
        Type("pressPlay", "OnForward", "OnSelect");
        Assert.Equal("levelSelection", SceneManager.loaded);
        Assert.True(Find("lockedDialog").activeSelf);
        Type("OnOK");
        Assert.False(Find("lockedDialog").activeSelf);
        Type("OnBack");
        Assert.Equal("mainMenu", SceneManager.loaded);
        Type("pressPlay", "OnSelect");
        Assert.Equal("ControlSellection", SceneManager.loaded);
    }

    [Fact]
    public void EachControlButtonSetsItsOwnFlagAndStartsPlay()
    {
        foreach (var (button, flag) in new (string, Func<bool>)[] {
            ("SteeringButton", () => controlSelection.steering),
            ("AccelButton", () => controlSelection.accelro),
            ("TouchButton", () => controlSelection.touch) })
        {
            // Each round starts again from the main menu. Assert.Single checks that a button
            // clears the flags that earlier rounds set.
            Player.Start();
            PlayerPrefs.SetInt("UnLockedLevels", 1);
            Type("pressPlay", "OnSelect", button);
            Assert.Equal("GamePlay", SceneManager.loaded);
            Assert.True(flag());
            Assert.Single(new[] { controlSelection.steering, controlSelection.accelro, controlSelection.touch }, f => f);
        }
    }

    [Fact]
    public void TheBusStartsAtTheLevelsStartPoint()
    {
        Play(2);
        var bus = Find("bus2").transform;
        // Play(2) puts bus2 at pos2, (20, 0, 0), facing 270 degrees about y.
        Assert.Equal(Find("pos2").transform.position, bus.position);
        Assert.Equal(new Vector3(0, 270, 0), bus.eulerAngles);
        Assert.False(Find("bus1").activeSelf);
        Assert.Same(bus, Find("Main Camera").GetComponent<RCCCarCamera>().playerCar);
        var wheel = Find("bus2 wheel").transform.eulerAngles;
        // A tenth of a second of frames is expected to turn the wheel.
        Type("wait 0.1");
        Assert.NotEqual(wheel, Find("bus2 wheel").transform.eulerAngles);
    }

    [Fact]
    public void WithNoLevelTheBusStaysAtTheFirstPointUnturned()
    {
        PlayerPrefs.SetInt("UnLockedLevels", 1);
        Type("pressPlay", "OnSelect");
        // Set after level selection has stored its own LevelNo, so GamePlay starts with level 0.
        PlayerPrefs.SetInt("LevelNo", 0);
        Type("TouchButton");
        Assert.Equal(Find("pos1").transform.position, Find("bus2").transform.position);
        Assert.Equal(new Vector3(0, 0, 0), Find("bus2").transform.eulerAngles);
    }

    [Fact]
    public void ParkingAtTheSchoolWinsTheLevel()
    {
        Play(1);
        var start = Find("child2").transform.position;
        // Parking at ParkingS is expected to show the complete panel, raise UnLockedLevels from 1
        // to 2 and start both children's walk at speed 0.75.
        Type("park ParkingS");
        Assert.True(Find("completePanel").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevels"));
        foreach (var child in new[] { "child1", "child2" })
        {
            var animation = Find(child).GetComponent<Animation>();
            Assert.Equal("kidAnimation", animation.playing);
            Assert.Equal(.75f, animation["kidAnimation"].speed);
        }
        // The ChildMove1 child is expected to move forward along z.
        Assert.True(Find("child2").transform.position.z > start.z);
    }

    [Fact]
    public void ParkingElsewhereWalksOnlyTheChildMoveChild()
    {
        Play(1);
        var start = Find("child2").transform.position;
        Type("park Parking1");
        Assert.Equal("kidAnimation", Find("child1").GetComponent<Animation>().playing);
        // Parking at Parking1 starts only child1, and child2 neither animates nor moves.
        Assert.Null(Find("child2").GetComponent<Animation>().playing);
        Assert.Equal(start, Find("child2").transform.position);
    }

    [Fact]
    public void WinningAnOlderLevelUnlocksNothingAndShowsOneAd()
    {
        Play(1);
        // Raised after entering level 1, so winning it is expected to leave the count at 5.
        PlayerPrefs.SetInt("UnLockedLevels", 5);
        // The extra second of frames checks that the win shows the ad once, not on every frame.
        Type("park ParkingS", "wait 1");
        Assert.Equal(5, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.Equal(1, Count(output.ToString(), "interstitial ad shown"));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        Play(1);
        Type("wait 1");
        // After about one second the timer is expected to read 3:58.
        Assert.Equal("3:58", Timer);
        Type("wait 58.5");
        Assert.StartsWith("2:", Timer);
        Assert.False(Find("failPanel").activeSelf);
        // A further 250 seconds is expected to run the time out and show the fail panel with one
        // ad.
        Type("wait 250");
        Assert.True(Find("failPanel").activeSelf);
        Assert.Equal(1, Count(output.ToString(), "interstitial ad shown"));
    }

    [Fact]
    public void PauseStopsTheTimerAndResumeRestartsIt()
    {
        Play(1);
        Type("OnPressPause");
        Assert.True(Find("pausePanel").activeSelf);
        var time = Timer;
        Type("wait 3");
        // While paused, three seconds of frames must leave the timer text unchanged.
        Assert.Equal(time, Timer);
        Type("OnResume");
        Assert.False(Find("pausePanel").activeSelf);
        Type("wait 3");
        Assert.NotEqual(time, Timer);
    }

    [Fact]
    public void AfterAResultEachButtonLoadsItsScene()
    {
        Play(1);
        // OnRestartFail reloads GamePlay with the fail panel hidden and the timer back at 3:59.
        Type("wait 250", "OnRestartFail");
        Assert.Equal("GamePlay", SceneManager.loaded);
        Assert.False(Find("failPanel").activeSelf);
        Assert.Equal("3:59", Timer);
        Type("park ParkingS", "OnRestartPass");
        Assert.False(Find("completePanel").activeSelf);
        // OnNext is expected to move to level 2 and start the bus at pos2.
        Type("OnNext");
        Assert.Equal("GamePlay", SceneManager.loaded);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(Find("pos2").transform.position, Find("bus2").transform.position);
        // Cleared so the count below sees only what OnMenu prints.
        output.GetStringBuilder().Clear();
        Type("OnMenu");
        Assert.Equal("mainMenu", SceneManager.loaded);
        Assert.Equal(1, Count(output.ToString(), "interstitial ad shown"));
    }
}
