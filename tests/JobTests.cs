using UnityEngine;
using Xunit;
using zentefen;

/// <summary>One short test for each job of the design, played through the host's scenes.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Title_FadesIn_SinglePlayGoesToStageSelect_MultiplayerToNumberOfPeople()
    {
        Wait(0.6f);
        // With precision 3, the values are compared after rounding to three decimals. The fade
        // must therefore be done within 0.6 s, which is 36 frames.
        Assert.Equal(1f, Scenes.Fade.GetFloat("_Threshold"), 3);
        Tap("ButtonMulti");
        Wait(1);
        Assert.Equal("NumberOfPeople", Scene);
        Tap("Button3");
        Wait(1);
        Tap("ButtonBack");
        Wait(1);
        Tap("ButtonBack");
        Wait(1);
        Assert.Equal("title", Scene);
        // The player count chosen two scenes earlier is static, so it outlives both Back loads.
        Assert.Equal(3, TheNumberOfPeople.NumberOfPeople);

        Tap("ButtonSingle");
        // Both taps happen in the same frame. If the second one reached LoadScene, it would
        // replace pendingScene, so the expected StageSelect shows that the first tap wins and the
        // count resets to 1.
        Tap("ButtonMulti");
        Wait(1);
        Assert.Equal("StageSelect", Scene);
        Assert.Equal(1, TitleManager.kindOfGame);
        Assert.Equal(1, TheNumberOfPeople.NumberOfPeople);
    }

    [Fact]
    public void StageSelect_UnlockedTileStartsThatStage_BackGoesToTitle()
    {
        // The pref is only set in memory, not saved. Stage select reads it on its next load, so
        // tile 2 shows as unlocked.
        PlayerPrefs.SetInt("StageNumber_Max", 2);
        Tap("ButtonSingle");
        Wait(1);
        Tap("ButtonBack");
        Wait(1);
        Assert.Equal("title", Scene);
        // ToStage taps Tile((2 − 1) % 9 + 1), which is Tile2.
        ToStage(2);
        Assert.Equal("Main", Scene);
        Assert.Equal("Stage 2", Text("StageNumberObject"));
    }

    [Fact]
    public void PlayStage_BoardInGroupColour_HowToPlayOpensItself_LineCallDrawsLightAndClears()
    {
        ToStage(1);
        Assert.Equal("Stage 1", Text("StageNumberObject"));
        // Circle names are x_y from 0, so a 5 × 5 board has Circle4_4 but not Circle5_5.
        Assert.NotNull(Find("Circle4_4"));
        Assert.Null(Find("Circle5_5"));
        Assert.Equal("#FF5353FF", Color("Circle0_1"));
        Assert.Equal("#FFFFFF00", Color("Circle0_0"));
        Assert.NotNull(Find("Hatena0"));
        Tap("ButtonCloseHowToPlay");

        // SolveStage1 calls the four stones that share x = 2, at y = 0, 1, 3 and 4. The log must
        // then hold the line word the game prints.
        SolveStage1();
        Assert.Contains("縦", Log);
        Assert.NotNull(Find("ImageLight1"));
        Assert.NotNull(Find("ImageLight2"));
        Wait(2);
        Assert.NotNull(Find("CanvasSinglePlayerClear"));
    }

    [Fact]
    public void Clear_CleanSolveUnlocksNextStage_SavesCompletedMark_Celebrates_NextStagePlaysIt()
    {
        ToStage(1);
        SolveStage1();
        Wait(2.5f);
        Assert.Equal("Completed!", Text("CanvasSinglePlayerClearText"));
        Assert.Equal("Stage 1", Text("StageNumberObject_clear"));
        // GameTest sets Vibe_flag to true, so exactly one vibration is expected.
        Assert.Equal(1, Count("[vibrate]"));
        Assert.Contains("[particles] Hanabi0", Log);
        Assert.Contains("[particles] Hanabi2", Log);
        // SavedPrefs reads the file, so these checks pass only if the game itself called Save.
        Assert.Contains("StageNumber_Max=2", SavedPrefs);
        Assert.Contains("StageNumber_Com_1=1", SavedPrefs);

        Tap("ButtonNextStage");
        Wait(1);
        Assert.Equal("Stage 2", Text("StageNumberObject"));
    }

    [Fact]
    public void Hints_FirstThroughTheAdsReward_LaterDirectly_ThirdGreysButton_NoDialogAfterThree()
    {
        // (12 − 1) % 9 + 1 = 3, so Tile3 is tapped, and StageNumber_Max is raised to 12 first.
        ToStage(12);
        Tap("ImageHint");
        Assert.Contains("(还有3次）", Text("CanvasADS_Text"));
        Tap("ButtonWatchAd");
        Assert.Null(Find("CanvasAdver"));
        // Right after the tap, the hint stone still has its earlier colour. The reward's effect
        // shows only after a later frame, so 0.1 s (six frames) later it is white.
        Assert.Equal("#6462FFFF", Color("Circle1_2"));
        Wait(0.1f);
        Assert.Contains("[ads] rewarded ad closed, reward paid", Log);
        Assert.Equal("#FFFFFFFF", Color("Circle1_2"));

        // The second and third hints apply at once without waiting. The single "showing rewarded
        // ad" line proves that only the first hint went through the ad.
        Tap("ImageHint");
        Assert.Contains("(还有2次）", Text("CanvasADS_Text"));
        Tap("ButtonWatchAd");
        Assert.Equal("#FFFFFFFF", Color("Circle2_4"));
        Tap("ImageHint");
        Tap("ButtonWatchAd");
        Assert.Equal("#FFFFFFFF", Color("Circle3_4"));
        // After three hints, the button is dimmed to alpha 0x50, and a fourth tap opens no dialog.
        Assert.Equal("#FFFFFF50", Color("ImageHint"));
        Assert.Equal(1, Count("[ads] showing rewarded ad"));

        Tap("ImageHint");
        Assert.Null(Find("CanvasAdver"));
    }

    [Fact]
    public void NumberOfPlayers_ChoiceGoesToMapSize_BackGoesToTitle()
    {
        Tap("ButtonMulti");
        Wait(1);
        Tap("ButtonBack");
        Wait(1);
        Assert.Equal("title", Scene);
        Tap("ButtonMulti");
        Wait(1);
        Tap("Button4");
        Wait(1);
        Assert.Equal("Select", Scene);
        Assert.Equal(4, TheNumberOfPeople.NumberOfPeople);
    }

    [Fact]
    public void MapSize_ChoiceBuildsThatBoard_BackGoesToPlayersOrToTitleForOne()
    {
        Tap("ButtonMulti");
        Wait(1);
        Tap("Button3");
        Wait(1);
        Tap("ButtonBack");
        Wait(1);
        Assert.Equal("NumberOfPeople", Scene);
        Tap("Button3");
        Wait(1);
        Tap("Button7");
        Wait(1);
        Assert.Equal("Main", Scene);
        Assert.NotNull(Find("Circle6_6"));
        Assert.Null(Find("Circle7_7"));
        // Players are numbered from zero in object names: ImagePlayer_2 is labelled P3.
        Assert.Equal("P3", Find("ImagePlayer_2").transform.Find("Player").GetComponent<TMPro.TextMeshProUGUI>().text);

        // Sets a one-player count directly and loads Select. The 0.1 s wait lets the end-of-frame
        // load run, and Back must then skip the players screen.
        TheNumberOfPeople.NumberOfPeople = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Select");
        Wait(0.1f);
        Tap("ButtonBack");
        Wait(1);
        Assert.Equal("title", Scene);
    }

    [Fact]
    public void Match_PreviewThenPlace_CallOnLastStone_KnockoutAndWinnerScreen_Rematch()
    {
        ToMatch(2, 5);
        Assert.Equal("P1", Find("ImagePlayer_0").transform.Find("Player").GetComponent<TMPro.TextMeshProUGUI>().text);
        // A first tap only previews, shown at alpha 0x50. Tapping another cell moves the preview
        // and clears the first one, and a second tap on the same cell places the stone.
        Tap("Circle1_1");
        Wait(0.6f);
        Assert.Equal("#FFFFFF50", Color("Circle1_1"));
        Tap("Circle0_0");
        Wait(0.6f);
        Assert.Equal("#FFFFFF00", Color("Circle1_1"));
        Tap("Circle0_0");
        Place((1, 0), (2, 0), (3, 0));
        Wait(0.6f);
        Assert.Equal("#6462FFFF", Color("Circle1_0"));
        Assert.Equal("#FFFFFFFF", Color("Circle3_0"));

        // The button and the last stone, (3,0), are tapped before Call's own sequence over the
        // three other stones of row y = 0.
        Tap("ImageKyoen");
        Tap("Circle3_0");
        Call((0, 0), (1, 0), (2, 0));
        Assert.Contains("横", Log);
        // Eight seconds, or 480 frames, give the knockout and the winner screen time to finish.
        Wait(8);
        Assert.Equal("Player 1", Text("CanvasMultiWinText"));

        Tap("ButtonRematch");
        Wait(1);
        Assert.Equal("Main", Scene);
        Assert.Null(Find("CanvasMultiPlayerClear"));
    }

    [Fact]
    public void OptionsAndHowToPlay_InEachScene_HowToPlayWraps_ReturnToTitleDialogInGame()
    {
        foreach (string scene in new[] { "NumberOfPeople", "Select", "StageSelect", "Main" })
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            Wait(0.1f);
            Tap("ButtonOptions");
            Assert.NotNull(Find("SliderBGM"));
            Tap("ButtonHowToPlay");
            Assert.Null(Find("CanvasOptions"));
            for (int page = 1; page <= 3; page++)
            {
                Tap("ButtonNextPage");
                // Pages wrap: on page 3 the check looks for Hatena(3 % 3) = Hatena0 and expects
                // Hatena2 to be gone.
                Assert.NotNull(Find("Hatena" + page % 3));
                Assert.Null(Find("Hatena" + (page - 1)));
            }
            // After one more page and a close, reopening must start again at Hatena0, not at the
            // page that was left open.
            Tap("ButtonNextPage");
            Tap("ButtonCloseHowToPlay");
            Assert.Null(Find("CanvasSetting"));
            Tap("ButtonOptions");
            Tap("ButtonHowToPlay");
            Assert.NotNull(Find("Hatena0"));
            Assert.Null(Find("Hatena1"));
        }

        // The loop ends in Main, where the return-to-title dialog exists. No closes it, and Yes
        // loads the title.
        Tap("ButtonReturnToTitle");
        Tap("ButtonNo");
        Assert.Null(Find("CanvasReturnToTitle"));
        Tap("ButtonReturnToTitle");
        Tap("ButtonYes");
        Wait(1);
        Assert.Equal("title", Scene);
    }

    [Fact]
    public void Sound_EffectsThroughKeptSoundManager_SlidersSetMixerDecibels_KeptValueShownInNextScene()
    {
        GameObject soundManager = Find("SoundManager");
        Tap("ButtonMulti");
        Wait(1);
        Assert.Contains("[audio] touch_SE", Log);
        // The same instance after a scene load shows that SoundManager was kept through
        // DontDestroyOnLoad rather than rebuilt.
        Assert.Same(soundManager, Find("SoundManager"));
        Tap("ButtonOptions");
        Host.Slide("SliderBGM", 0.5f);
        Host.Slide("SliderSE", 0f);
        Assert.True(Scenes.Mixer.GetFloat("BGM_Volume", out float bgm));
        // Both points fit a linear map from −80 dB at 0 to 0 dB at 1: 0.5 × 80 − 80 = −40, and 0
        // gives −80.
        Assert.Equal(-40f, bgm, 3);
        Assert.True(Scenes.Mixer.GetFloat("SE_Volume", out float se));
        Assert.Equal(-80f, se, 3);

        Tap("ButtonClose");
        Tap("Button2");
        Wait(1);
        Tap("ButtonOptions");
        // Sliders in the next scene must show the kept values, not their defaults.
        Assert.Equal(0.5f, Find("SliderBGM").GetComponent<UnityEngine.UI.Slider>().value, 3);
        Assert.Equal(0f, Find("SliderSE").GetComponent<UnityEngine.UI.Slider>().value, 3);
    }

    [Fact]
    public void Vibration_ToggleOffKeepsTheClearScreenStill()
    {
        Tap("ButtonSingle");
        Wait(1);
        Tap("ButtonOptions");
        // The stub Toggle starts on, so one click turns it off and the game clears the static
        // flag.
        Tap("ToggleVibe");
        Assert.False(VibeScript.Vibe_flag);
        Tap("ButtonClose");
        Tap("Tile1");
        Wait(1.2f);
        Tap("ButtonOptions");
        Assert.False(Find("ToggleVibe").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Tap("ButtonClose");
        SolveStage1();
        Wait(2.5f);
        Assert.Equal("Completed!", Text("CanvasSinglePlayerClearText"));
        Assert.Equal(0, Count("[vibrate]"));
    }

    [Fact]
    public void Glow_PulsesBetweenSixTenthsAndOne()
    {
        float low = 2, high = 0;
        // 150 frames of 1/60 s cover 2.5 s. low starts at 2 and high at 0, so the first sample
        // replaces both.
        for (int frame = 0; frame < 150; frame++)
        {
            Wait(Engine.FrameTime);
            float glow = Scenes.Glow.GetFloat("_GlowPower");
            low = System.Math.Min(low, glow);
            high = System.Math.Max(high, glow);
        }
        Assert.InRange(low, 0.6f, 0.61f);
        Assert.InRange(high, 0.99f, 1.0f);
    }
}
