/*
 * Drives the game's scenes through the GameTest helpers and checks what the player would see: log
 * lines, colours, texts, scene names and saved prefs. Each test builds a state with taps,
 * placements and calls, lets time pass with Wait, and only then asserts. The verdict, match,
 * stage-select, clear, hint and slip groups share no state beyond the helpers and PlayerPrefs,
 * which some tests seed before the first tap.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using zentefen;

/// <summary>The call's verdict, read through PointOutMethod in a two-player match on a 5×5 board.</summary>
public class CallVerdictTests : GameTest
{
    /// <summary>
    /// Turns space-separated "x,y" pairs into tuples, so "2,0 2,1" gives [(2,0),(2,1)]; a doubled
    /// space yields an empty entry and int.Parse throws.
    /// </summary>
    static (int, int)[] Cells(string cells) =>
        cells.Split(' ').Select(c => (int.Parse(c.Split(',')[0]), int.Parse(c.Split(',')[1]))).ToArray();

    /// <summary>Places the stones in turn; the caller chooses all but the last, which the call always includes.</summary>
    static void PlaceAndCall(string cells)
    {
        ToMatch(2, 5);
        var stones = Cells(cells);
        Place(stones);
        // Only the first three stones are passed, so with four cells the fourth is the one the
        // call adds itself; any cells beyond four would be placed but left out of the call.
        Call(stones.Take(3).ToArray());
    }

    // A horizontal line is the match job's own call (JobTests).
    [Theory]
    [InlineData("2,0 2,1 2,3 2,4", "縦")]
    [InlineData("0,4 1,3 3,1 4,0", "逆/")]
    [InlineData("0,0 1,1 3,3 4,4", "//")]
    [InlineData("0,1 1,0 2,1 1,2", "円")]
    public void LineOrCircle_IsCorrect_AndKnocksOutTheLastPlacer(string cells, string verdict)
    {
        PlaceAndCall(cells);
        // The trailing newline anchors the verdict's end, so a longer verdict that merely begins
        // with the expected text does not pass.
        Assert.Contains(verdict + "\n", Log);
        // A correct call gives the light a 2-second trail, against 0.1 for a miss below, which
        // tells the two arcs apart.
        Assert.Equal(2f, Find("ImageLight1").GetComponent<TrailRenderer>().time);
        Wait(8);
        Assert.Equal("Player 1", Text("CanvasMultiWinText"));
    }

    [Fact]
    public void FourStonesOnNoCircle_DrawTheShortMissArc_AndPlayGoesOn_ALaterCorrectCallRemovesItsOwnLights()
    {
        // The circle through (0,0), (1,0) and (3,1) has centre (0.5, 3.5) and radius² 12.5; (2,4)
        // gives 2.25+0.25 = 2.5, so it is off the circle.
        PlaceAndCall("0,0 1,0 3,1 2,4");
        Assert.Contains("みっけじゃないぞ～", Log);
        Assert.Equal(0.1f, Find("ImageLight1").GetComponent<TrailRenderer>().time);
        Wait(0.5f);
        // (4,4) gives 12.25+0.25 = 12.5, the same radius², which makes the later call correct.
        Place((4, 4));
        Wait(0.6f);
        Assert.Equal("#FFFFFFFF", Color("Circle4_4"));
        Assert.Null(Find("CanvasMultiPlayerClear"));

        // (4,4) lies on the circle through the first three.
        Call((0, 0), (1, 0), (3, 1));
        Wait(8);
        Assert.Equal("Player 2", Text("CanvasMultiWinText"));
        // The miss light from the first call must be gone once the correct call finishes.
        Assert.Null(Find("ImageLight1"));
    }

    /// <summary>Three in a column, then three on the main diagonal (the second slip of GameManager).</summary>
    [Theory]
    [InlineData("0,3 1,2 1,3 1,1")]
    [InlineData("0,3 2,2 3,3 1,1")]
    public void ThreeInARowWithTheFourthOff_MissArcHasAFiniteCentre(string cells)
    {
        // In both sets three stones are collinear (x = 1 in the first, (1,1), (2,2), (3,3) in the
        // second), so a circle through them has no finite centre; the assertion checks the miss
        // light is still placed at a finite point.
        PlaceAndCall(cells);
        Vector3 light = Find("ImageLight1").transform.localPosition;
        Assert.True(float.IsFinite(light.x) && float.IsFinite(light.y), "miss light at " + light);
    }

    [Fact]
    public void FewerThanFourChosen_CancelsTheCall_AndRestoresTheStones()
    {
        ToStage(1);
        Tap("ImageKyoen");
        // Circle2_4 is tapped twice, and the repeat is what leaves fewer than four chosen when the
        // call button is tapped again.
        foreach (string cell in new[] { "Circle2_0", "Circle2_1", "Circle2_3", "Circle2_4", "Circle2_4" }) Tap(cell);
        Wait(0.6f);
        Assert.Equal("#FF535350", Color("Circle2_4"));
        Tap("ImageKyoen");
        Wait(0.6f);
        Assert.DoesNotContain("縦", Log);
        Assert.Equal("#FF5353FF", Color("Circle2_0"));
        // Solving afterwards proves the cancelled call left the stage playable, and the vertical
        // verdict appears only now.
        SolveStage1();
        Assert.Contains("縦", Log);
    }
}

public class MatchTests : GameTest
{
    [Fact]
    public void ThreePlayers_TurnSkipsTheKnockedOutColour_RanksThirdSecondThenFirst()
    {
        ToMatch(3, 5);
        Place((0, 0), (0, 1), (0, 2), (0, 3));
        Call((0, 0), (0, 1), (0, 2));
        // The first knocked-out player is ranked 3rd and their stone fades, while the match goes
        // on.
        Wait(4);
        Assert.Equal("3rd", Find("ImagePlace(Clone)").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal("#FFFFFF00", Color("Circle0_3"));
        Assert.Null(Find("CanvasMultiPlayerClear"));

        Place((4, 4), (4, 3));
        Wait(0.6f);
        // After two more placements the turn indicator must show a colour other than the removed
        // player's.
        Assert.Equal("#6462FFFF", Color("ImagePlayer_1"));
        Place((0, 3));
        Call((0, 0), (0, 1), (0, 2));
        Wait(8);
        Transform place = Find("CanvasPlace").transform;
        // Ranks are read in CanvasPlace child order, not in finishing order.
        var ranks = Enumerable.Range(0, place.childCount).Select(i => place.GetChild(i).GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal(new[] { "3rd", "1st", "2nd" }, ranks);
        Assert.Equal("Player 3", Text("CanvasMultiWinText"));
    }
}

public class StageSelectTests : GameTest
{
    [Fact]
    public void TilesColouredFromProgress_PagesWrapBothWays_LockedTileStartsNothing()
    {
        // Progress is seeded before the scene opens, so the tiles are coloured from these values.
        PlayerPrefs.SetInt("StageNumber_Max", 12);
        PlayerPrefs.SetInt("StageNumber_Com_10", 1);
        Tap("ButtonSingle");
        Wait(1);
        Assert.Equal("2", Text("PageObject"));
        Assert.Equal("10", Text("StageNumber"));
        Assert.Equal("#FFFF0032", Find("Tile1").transform.Find("back").GetComponent<UnityEngine.UI.Image>().color.ToString());
        Assert.Equal("#FF535332", Find("Tile2").transform.Find("back").GetComponent<UnityEngine.UI.Image>().color.ToString());
        Assert.Equal("#FFFFFFFF", Color("Tile3"));
        Assert.Equal("#FFFFFF50", Color("Tile4"));

        Tap("Tile4");
        Wait(1);
        // A locked tile must leave the scene unchanged.
        Assert.Equal("StageSelect", Scene);

        // From page 2, right wraps to page 1 and left wraps back.
        Tap("ButtonRight");
        Wait(0.5f);
        Assert.Equal("1", Text("PageObject"));
        Assert.Equal(-200f, Find("Tile1").transform.localPosition.x, 3);
        Tap("ButtonLeft");
        Wait(0.5f);
        Assert.Equal("2", Text("PageObject"));
        Tap("Tile3");
        Wait(1.2f);
        Assert.Equal("Stage 12", Text("StageNumberObject"));
    }
}

public class ClearTests : GameTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AfterAWrongCallOrAHint_ClearHasNoCompletedMark_ButUnlocksTheNextStage(bool hint)
    {
        ToStage(1);
        if (hint)
        {
            Tap("ImageHint");
            Tap("ButtonWatchAd");
        }
        else
        {
            // A wrong call on four cells stands in for taking a hint.
            Call((0, 1), (2, 0), (2, 1), (4, 2));
        }
        Wait(0.5f);
        SolveStage1();
        Wait(2.5f);
        Assert.Equal("Clear!", Text("CanvasSinglePlayerClearText"));
        Assert.DoesNotContain("[particles]", Log);
        // Either path removes the completed mark, yet the next stage still unlocks.
        Assert.DoesNotContain("StageNumber_Com_1", SavedPrefs);
        Assert.Contains("StageNumber_Max=2", SavedPrefs);
    }

    [Fact]
    public void HighestStageIsOnlyRaised_RetryAndStageSelectButtons()
    {
        // A higher stored maximum must survive clearing stage 1 twice.
        PlayerPrefs.SetInt("StageNumber_Max", 5);
        ToStage(1);
        SolveStage1();
        Wait(2.5f);
        Tap("ButtonRetry");
        Wait(1);
        Assert.Equal("Stage 1", Text("StageNumberObject"));
        SolveStage1();
        Wait(2.5f);
        Tap("ButtonStageSelect");
        Wait(1);
        Assert.Equal("StageSelect", Scene);
        Assert.Equal(5, StageSelectManager.StageNumber_Max);
        Assert.Contains("StageNumber_Max=5", SavedPrefs);
    }

    [Fact]
    public void Stage100_ShowsTheLastStageScreen()
    {
        ToStage(100);
        Assert.Equal("Stage 100", Text("StageNumberObject"));
        Assert.NotNull(Find("CanvasLastStage"));
    }
}

public class HintTests : GameTest
{
    [Fact]
    public void FailedAdLoad_GivesNoHint()
    {
        ToStage(12);
        // The private field is overwritten through reflection before the hint is asked for, and
        // the test expects the rewarded ad to fail to load.
        typeof(AdmobScript).GetField("adUnitId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(Find("AdmobObject").GetComponent<AdmobScript>(), "");
        Tap("ImageHint");
        Tap("ButtonWatchAd");
        Wait(0.5f);
        Assert.Contains("Rewarded ad failed to load", Log);
        Assert.Equal("#6462FFFF", Color("Circle1_2"));
        Tap("ImageHint");
        Assert.Contains("(还有3次）", Text("CanvasADS_Text"));
    }
}

/// <summary>The two slips mended in GameManager.</summary>
public class SlipTests : GameTest
{
    [Fact]
    public void FirstTapOnCellZeroZero_OnlyPreviews()
    {
        ToMatch(2, 5);
        Tap("Circle0_0");
        Assert.Equal("#FFFFFF50", Color("Circle0_0"));
        // Slot 0 keeping -1 shows the first tap recorded no stone.
        Assert.Equal(-1f, Find("GameManager").GetComponent<GameManager>().circleInfomation.Get_x(0));
    }

    [Fact]
    public void CallButton_LeavesTheStoneOnCellZeroZero()
    {
        ToStage(12);
        Tap("ImageKyoen");
        Wait(0.6f);
        Assert.Equal("#6462FF50", Color("Circle0_0"));
    }
}
