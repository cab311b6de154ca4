// Plays the game through the start's own scene loading and typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, but the scene list and other statics are shared, so
/// the constructor resets them.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Relative path, so the file sits in the working directory.
    /// </summary>
    const string RecordFile = "record.txt";

    public GameTests()
    {
        // the state of a game just started
        PB.life = false;
        PB.bonustimeON = false;
        PB.HP = 0;
        // File.Delete does not throw when the file is absent.
        File.Delete(RecordFile);
        Player.Load(0);
    }

    /// <summary>
    /// Only the last command's state line is returned; with no commands, an empty string.
    /// </summary>
    static string Run(params string[] commands)
    {
        string state = "";
        foreach (var command in commands)
        {
            state = Player.Command(command);
        }
        return state;
    }

    static void Record(int score, string name)
    {
        PB.score = score;
        Player.Load(2);
        // Grade and phone stay empty; only the name is typed.
        Run("type name " + name, "WriteFile over");
    }

    [Fact]
    public void StartButtonOpensTheRun()
    {
        Assert.Contains("map 0.0 | player vy 0 | HP 100.0 | gage 0.0", Run("BUTTON title"));
    }

    [Fact]
    public void ExitQuits()
    {
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        Run("exit title");
        // The handler is removed because the event is static and would outlive this test.
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void KeyHelpShowsAndHidesTheHelp()
    {
        // The help shows right after title because it was the second object created; a second call
        // hides it again.
        Assert.Contains("title | help | grade1", Run("BuildingSetActive title"));
        Assert.DoesNotContain("help", Run("BuildingSetActive title"));
    }

    [Fact]
    public void TitleSetsTheScoreBackToZero()
    {
        // Set first, so the test can see Load(0) bring it back to 0.
        PB.score = 120;
        Player.Load(0);
        Assert.Equal(0, PB.score);
    }

    [Fact]
    public void OneDataManagerLivesOnAcrossScenes()
    {
        Run("BUTTON title");
        Player.Load(0);
        // The title was built twice, yet only one DataManager may remain, and Instance must point
        // to it.
        Assert.Single(GameObject.scene, o => o.name == "DataManager");
        Assert.Same(DataManager.Instance.gameObject, GameObject.Find("DataManager"));
    }

    [Fact]
    public void MapSpeedsUpEachTimeThePlayTimePassesTheLimit()
    {
        Assert.Contains("map -6.0", Run("BUTTON title", "wait 1"));
        Assert.Equal((6f, 5), (PB.mapSpeed, PB.limit));
        Run("wait 5");
        Assert.Equal((7f, 10), (PB.mapSpeed, PB.limit));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void JumpsOnlyFromTheGround(int scene)
    {
        Player.Load(scene);
        // A jump fails without landing first; after one landing, a second jump still reads 10 and
        // not 20, so it too is refused.
        Assert.Contains("vy 0", Run("jump"));
        Assert.Contains("vy 10", Run("land", "jump"));
        // Looks up player again after Run, because loading scene 1 or 3 builds a new player.
        Assert.True(GameObject.Find("player").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("vy 10", Run("jump"));
    }

    [Fact]
    public void ItemsChangeScoreGageAndHp()
    {
        Assert.Contains("HP 86.0 | gage 2.0", Run("BUTTON title", "wait 2"));
        Assert.Contains("HP 96.0", Run("eat miniwater"));
        Assert.Contains("HP 100.0", Run("eat water"));
        Assert.Contains("gage 3.0", Run("eat carrot"));
        Assert.Contains("gage 2.0", Run("eat hamburger", "eat bigcarrot"));
        Assert.Contains("gage 0.0", Run("eat alchol"));
        Assert.Equal(60, PB.score);
    }

    [Fact]
    public void RunShowsTheScoreInKcal()
    {
        Assert.Contains("kcal 0kcal", Run("BUTTON title"));
        // Six carrots and then a single frame, after which the label must read 120kcal.
        Assert.Contains("kcal 120kcal", Run(Enumerable.Repeat("eat carrot", 6).Append("wait 0.02").ToArray()));
    }

    [Fact]
    public void EmptyHpEndsTheGameWithTheFinalScoreAndTheNextRunStartsAfresh()
    {
        Assert.Contains("HP 2.0", Run("BUTTON title", "eat carrot", "wait 14"));
        // Within one more second the end screen replaces the run and shows the final score.
        Assert.Contains("over | final 20kcal", Run("wait 1"));
        Player.Load(1);
        // A new run must start with score 0 and map speed 5 again.
        Assert.Equal((0, 5f), (PB.score, PB.mapSpeed));
    }

    [Fact]
    public void FullGageOpensTheBonusStageAndItsEndResumesTheRun()
    {
        // A hundred carrots fill the gage; the next frame must switch to the bonus scene, whose
        // player has a gage but no HP.
        Run(Enumerable.Repeat("eat carrot", 100).Prepend("BUTTON title").ToArray());
        string state = Run("wait 0.02");
        Assert.Contains("player vy 0 | gage 100.0 | score", state);
        Assert.Contains("gage 80.0", Run("eat carrot", "eat bigcarrot", "wait 1"));
        // Up to 250 frames (5 seconds) until an HP bar shows the run is back.
        for (int i = 0; i < 250 && !state.Contains("HP"); i++)
        {
            state = Run("wait 0.02");
        }
        Assert.Contains("map -0.1 | player vy 0 | HP 99.9 | gage 0.0 | score | kcal 2120kcal", state);
    }

    [Fact]
    public void RecordIsAppendedAndTheTitleOpens()
    {
        PB.score = 120;
        Player.Load(2);
        // Writing the record must bring back the title.
        Assert.Contains("title | grade1", Run("type grade 3-2", "type name Kim", "type phone 010-1234", "WriteFile over"));
        // Record lines are grade, name, phone, then score.
        Assert.Equal(new[] { "3-2", "Kim", "010-1234", "120" }, File.ReadAllLines(RecordFile));
    }

    [Fact]
    public void RankingShowsTheBestThreeRecordsByScore()
    {
        // Output is captured, so an exception printed by Safe would make the log non-empty.
        var log = new StringWriter();
        Console.SetOut(log);
        Run("ReadFile title");
        Assert.Empty(log.ToString());
        Record(100, "A");
        Record(300, "B");
        // score3 may end the line or be followed by a separator.
        Assert.Matches(@"grade1 \| name1 B \| score1 300 \| grade2 \| name2 A \| score2 100 \| grade3 \| name3 \| score3( \||$)", Run("ReadFile title"));
        Record(50, "C");
        Record(200, "D");
        Assert.Contains("name1 B | score1 300 | grade2 | name2 D | score2 200 | grade3 | name3 A | score3 100", Run("ReadFile title"));
    }
}
