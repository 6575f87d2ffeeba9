// The host's part: builds in code what the five scene files would hold (objects, components, serialized
// fields, button wiring) and registers one builder per scene name with the engine stand-in. No art: every
// image is a blank placeholder.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using zentefen;

/// <summary>
/// Each builder runs when its scene name is loaded. It creates objects with Make, adds components,
/// and fills their serialized fields through Set by reflection, so a renamed or removed field makes
/// that scene's load throw MissingFieldException.
/// </summary>
public static class Scenes
{
    // Assets shared by every scene, as Unity's project assets are.
    public static readonly Material Fade = new Material("Fade");
    public static readonly Material Mosaic = new Material("Mosaic");
    public static readonly Material Glow = new Material("Glow");
    public static readonly Material Light = new Material("Light");
    public static readonly AudioMixer Mixer = new AudioMixer("Mixer", "BGM_Volume", "SE_Volume");
    /// <summary>
    /// Host.Show lists these after the scene objects; nothing else here reads the array.
    /// </summary>
    public static readonly object[] Assets = { Fade, Mosaic, Glow, Light, Mixer };

    public static void Register()
    {
        // These names must match the strings given to SceneManager.LoadScene, such as "title" in
        // Host.Start and "StageSelect" or "NumberOfPeople" in TitleManager.
        Engine.RegisterScene("title", Title);
        Engine.RegisterScene("NumberOfPeople", NumberOfPeople);
        Engine.RegisterScene("Select", Select);
        Engine.RegisterScene("StageSelect", StageSelect);
        Engine.RegisterScene("Main", MainScene);
    }

    static void Title()
    {
        var manager = Make("TitleManager").AddComponent<TitleManager>();
        Set(manager, "fadeMaterial", Fade);
        // The two buttons pass 1 or 2. DecideKindOfGame stores it in the static
        // TitleManager.kindOfGame, and for 1 it also sets the player count to 1.
        Button("ButtonSingle", null, () => manager.DecideKindOfGame(1));
        Button("ButtonMulti", null, () => manager.DecideKindOfGame(2));
        Set(Make("TitleGlow").AddComponent<GlowWave>(), "material", Glow);
        // The sound object is built only when no active object named SoundManager is found, so a
        // title load that still has an earlier one does not add a second.
        if (GameObject.Find("SoundManager") != null) return;
        GameObject sound = Make("SoundManager");
        // In the order SoundManager's comment gives: BGM, SE, SE_clear, SE_touch.
        for (int i = 0; i < 4; i++) sound.AddComponent<AudioSource>();
        var soundManager = sound.AddComponent<SoundManager>();
        // Each name is both the SoundManager field that Set fills and the name of the blank clip
        // put in it.
        foreach (string clip in new[] { "touch_SE", "cansel_SE", "fireSE_1", "fireSE_2", "clear_SE", "clear_touch_SE", "place_SE" })
        {
            Set(soundManager, clip, new AudioClip(clip));
        }
    }

    static void NumberOfPeople()
    {
        var manager = Make("NumberOfPeopleManager").AddComponent<TheNumberOfPeople>();
        Set(manager, "fadeMaterial", Fade);
        for (int n = 2; n <= 5; n++)
        {
            // Copying n gives each lambda its own number. If the lambda captured n itself, every
            // button would pass 6, the value n has when the loop ends.
            int count = n;
            Button("Button" + n, null, () => manager.DecideNumberOfPeople(count));
        }
        Button("ButtonBack", null, manager.ReturnToTitle);
        Options(manager);
    }

    static void Select()
    {
        var manager = Make("SelectManager").AddComponent<SelectManager>();
        Set(manager, "fadeMaterial", Fade);
        for (int n = 5; n <= 10; n++)
        {
            int size = n;
            // As in NumberOfPeople, the copy keeps each button's size. Buttons Button5 to Button10
            // pass 5 to 10.
            Button("Button" + n, null, () => manager.DecideMapDimention(size));
        }
        Button("ButtonBack", null, manager.ReturnToTitle);
        Options(manager);
    }

    static void StageSelect()
    {
        var manager = Make("StageSelectManager").AddComponent<StageSelectManager>();
        Set(manager, "fadeMaterial", Fade);
        var tiles = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject tile = Make("Tile" + (i + 1));
            // Lays out the nine tiles in a 3×3 grid, 200 units apart, row by row from the top. For
            // example, i = 0 gives (-200, 200), i = 4 gives (0, 0) and i = 8 gives (200, -200).
            tile.transform.localPosition = new Vector3(i % 3 * 200 - 200, 200 - i / 3 * 200, 0);
            tile.AddComponent<Image>();
            var tileManager = tile.AddComponent<StageSelectObjectManager>();
            // A tile's click goes to its own StageSelectObjectManager rather than to the scene
            // manager.
            tile.AddComponent<Button>().onClick.AddListener(tileManager.StageSelect);
            Text("StageNumber", tile, "");
            Make("back", tile).AddComponent<Image>();
            tiles[i] = tile;
        }
        // The array order is Tile1 to Tile9, the same order as the grid positions above.
        Set(manager, "StageObjects", tiles);
        Set(manager, "PageObject", Text("PageObject", null, ""));
        Button("ButtonLeft", null, manager.LeftMethod);
        Button("ButtonRight", null, manager.RightMethod);
        Button("ButtonBack", null, manager.ReturnToTitle);
        Options(manager);
    }

    static void MainScene()
    {
        GameObject managerObject = Make("GameManager");
        var game = managerObject.AddComponent<GameManager>();
        // Set calls GetType on its target, so this lookup and the StageInfomation one further down
        // need those components to be on the GameManager object already. This builder does not add
        // either of them.
        Set(managerObject.GetComponent<UnityAdsScript>(), "gameId", "test-game");
        Set(Make("AdmobObject").AddComponent<AdmobScript>(), "adUnitId", "test-rewarded");
        Set(game, "fadeMaterial", Fade);
        Set(game, "ImageLightMaterial", Light);
        foreach (string canvas in new[] { "CanvasFloorObject", "CanvasObject", "CanvasLightObject", "CanvasPlace" })
        {
            // Each canvas is an empty object, set into the GameManager field of the same name.
            Set(game, canvas, Make(canvas));
        }

        // Prefabs, kept out of the scene for Instantiate to copy.
        Set(game, "ImageYoko", Prefab(Image("ImageYoko", null)));
        Set(game, "ImageTate", Prefab(Image("ImageTate", null)));
        GameObject circle = Image("ImageCircle", null);
        // The cell starts fully transparent (alpha 0), the same colour
        // CircleManager.Color_Change_Null gives a cell.
        circle.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        // CircleManager makes the cell an IPointerClickHandler, which Host.Tap calls and which
        // forwards the cell's indices to GameManager.TouchCircle.
        circle.AddComponent<CircleManager>();
        Set(game, "ImageCircle", Prefab(circle));
        GameObject player = Image("ImagePlayer", null);
        Text("Player", player, "");
        Set(game, "ImagePlayer", Prefab(player));
        Set(game, "ImageLight", Prefab(Image("ImageLight", null)));
        // This prefab is built with Text, so it carries a TextMeshProUGUI and no Image.
        Set(game, "ImagePlace", Prefab(Text("ImagePlace", null, "")));

        GameObject kyoen = Button("ImageKyoen", null, game.PointOutMethod);
        // This is the only object in these scenes that gets an explicit size: 650 by 110.
        kyoen.GetComponent<RectTransform>().sizeDelta = new Vector2(650, 110);
        Set(game, "ImageKyoen", kyoen);
        Set(game, "KYOEN", Text("KYOEN", kyoen, "KYOEN"));
        GameObject hint = Button("ImageHint", null, game.StartHintWindow);
        // The hint button and the stage number start hidden, so Host.Tap and Host.Show cannot
        // reach them until the game activates them.
        hint.SetActive(false);
        Set(game, "ImageHint", hint);
        Set(game, "HintText", Text("HintText", hint, "Hint"));
        GameObject stageNumber = Text("StageNumberObject", null, "");
        stageNumber.SetActive(false);
        Set(game, "StageNumberObject", stageNumber);
        Button("ButtonReturnToTitle", null, game.StartReturnToTitle);

        // Both levels start hidden, so showing the dialog takes activating both. Host.Print skips
        // an inactive object together with all its children.
        GameObject returnToTitle = Hidden("CanvasReturnToTitle", null);
        GameObject rtt = Hidden("CanvasRTT", returnToTitle);
        Button("ButtonYes", rtt, game.ReturnToTitle);
        Button("ButtonNo", rtt, game.CloseReturnToTitle);
        Set(game, "CanvasReturnToTitle", returnToTitle);
        Set(game, "CanvasRTT", rtt);

        GameObject adver = Hidden("CanvasAdver", null);
        GameObject ads = Hidden("CanvasADS", adver);
        Set(game, "CanvasADS_Text", Text("CanvasADS_Text", ads, ""));
        // Watching the ad calls DoHint, and declining closes the hint window.
        Button("ButtonWatchAd", ads, game.DoHint);
        Button("ButtonNoAd", ads, game.CloseHintWindow);
        Set(game, "CanvasAdver", adver);
        Set(game, "CanvasADS", ads);

        GameObject singleClear = Hidden("CanvasSinglePlayerClear", null);
        // Unlike CanvasRTT, this inner canvas starts active, so activating CanvasSinglePlayerClear
        // alone shows it.
        GameObject clear = Make("CanvasClear", singleClear);
        Set(game, "CanvasSinglePlayerClearText", Text("CanvasSinglePlayerClearText", clear, "Clear!"));
        Set(game, "StageNumberObject_clear", Text("StageNumberObject_clear", clear, ""));
        // The three buttons pass 1, 2 and 3 to a single handler, which picks the action by that
        // number.
        Button("ButtonStageSelect", clear, () => game.SinglePlayerClearActions(1));
        Button("ButtonRetry", clear, () => game.SinglePlayerClearActions(2));
        Button("ButtonNextStage", clear, () => game.SinglePlayerClearActions(3));
        var hanabi = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            hanabi[i] = Make("Hanabi" + i, singleClear);
            // Three firework objects, each with a ParticleSystem, are kept under the hidden clear
            // canvas and handed over as one array.
            hanabi[i].AddComponent<ParticleSystem>();
        }
        Set(game, "HanabiObjects_Single", hanabi);
        Set(game, "CanvasSinglePlayerClear", singleClear);
        Set(game, "CanvasClear", clear);

        GameObject multiClear = Hidden("CanvasMultiPlayerClear", null);
        GameObject multi = Make("CanvasMultiClear", multiClear);
        Set(game, "CanvasMultiWinText", Text("CanvasMultiWinText", multi, ""));
        // As on the single-player clear screen, one handler gets 1 or 2.
        Button("ButtonTitle", multi, () => game.MultiPlayerClearActions(1));
        Button("ButtonRematch", multi, () => game.MultiPlayerClearActions(2));
        Set(game, "CanvasMultiPlayerClear", multiClear);
        Set(game, "CanvasMultiClear", multi);

        Set(managerObject.GetComponent<StageInfomation>(), "CanvasLastStage", Hidden("CanvasLastStage", null));
        // The fade canvas is a plain Image and starts active; the fade itself is driven through
        // the shared Fade material.
        Set(game, "CanvasFade", Image("CanvasFade", null));
        // Options comes last, so that the manager's option fields are filled after the rest of the
        // scene.
        Options(game);
    }

    /// <summary>
    /// ButtonOptions and CanvasSetting, holding CanvasOptions (sliders, vibration toggle) and CanvasHowToPlay
    /// (three pages), wired to the scene manager's option methods and set in its fields.
    /// </summary>
    static void Options(MonoBehaviour manager)
    {
        // Call resolves each method name on the manager's runtime type, so every manager passed
        // here needs public StartOptions, StartHowToPlay, CloseOptions and ChangeHowToPlayPage
        // methods.
        Button("ButtonOptions", null, Call(manager, "StartOptions"));
        GameObject setting = Make("CanvasSetting");
        // The mixer handed to SoundVolume is the shared one, which holds the BGM_Volume and
        // SE_Volume parameters.
        Set(setting.AddComponent<SoundVolume>(), "audioMixer", Mixer);

        GameObject options = Hidden("CanvasOptions", setting);
        var bgm = Slider("SliderBGM", options);
        var bgmScript = bgm.gameObject.AddComponent<SliderScript_BGM>();
        // The listener drops the slider's new value and calls MoveSlider with no arguments.
        bgm.onValueChanged.AddListener(_ => bgmScript.MoveSlider());
        var se = Slider("SliderSE", options);
        var seScript = se.gameObject.AddComponent<SliderScript_SE>();
        se.onValueChanged.AddListener(_ => seScript.MoveSlider());
        GameObject vibe = Make("ToggleVibe", options);
        var toggle = vibe.AddComponent<Toggle>();
        var vibeScript = vibe.AddComponent<VibeScript>();
        // ChangeVibe copies toggle.isOn into the static VibeScript.Vibe_flag, so the new setting
        // reaches it through the toggle rather than through the listener's argument.
        toggle.onValueChanged.AddListener(_ => vibeScript.ChangeVibe());
        Button("ButtonHowToPlay", options, Call(manager, "StartHowToPlay"));
        Button("ButtonClose", options, Call(manager, "CloseOptions"));

        GameObject howToPlay = Hidden("CanvasHowToPlay", setting);
        var pages = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            pages[i] = Text("Hatena" + i, howToPlay, "How to Play " + (i + 1) + "/3");
            // Only page 0 starts active, so the canvas opens on "How to Play 1/3".
            pages[i].SetActive(i == 0);
        }
        Button("ButtonNextPage", howToPlay, Call(manager, "ChangeHowToPlayPage"));
        // Both close buttons call CloseOptions; the how-to-play one has no separate close method.
        Button("ButtonCloseHowToPlay", howToPlay, Call(manager, "CloseOptions"));

        Set(manager, "CanvasSetting", setting);
        Set(manager, "MosaicMaterial", Mosaic);
        Set(manager, "CanvasOptions", options);
        Set(manager, "CanvasHowToPlay", howToPlay);
        Set(manager, "HatenaObjects", pages);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local position, scale and rotation as they are, so
        // localPosition values set afterwards, like the tile grid, are relative to the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    static GameObject Prefab(GameObject go)
    {
        // Engine.KeepOutOfScene is applied only to the GameManager's prefab fields, which the Main
        // builder fills right after these calls.
        Engine.KeepOutOfScene(go);
        return go;
    }

    static GameObject Image(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        return go;
    }

    static GameObject Text(string name, GameObject parent, string text)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<TextMeshProUGUI>().text = text;
        return go;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        // Each button is an Image with a Button on top, so Host.Show prints it with its image
        // colour.
        GameObject go = Image(name, parent);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static Slider Slider(string name, GameObject parent)
    {
        var slider = Make(name, parent).AddComponent<Slider>();
        // Sliders start at 1. The value is set before any listener is added, so this does not call
        // MoveSlider.
        slider.value = 1f;
        return slider;
    }

    static UnityAction Call(object target, string method)
    {
        // GetMethod with no flags finds only public methods. A name it cannot find gives a null
        // info, and the error shows only when the button is clicked, as a NullReferenceException
        // thrown inside the lambda.
        MethodInfo info = target.GetType().GetMethod(method);
        return () => info.Invoke(target, null);
    }

    /// <summary>Sets a serialized field by name, as loading a scene does.</summary>
    static void Set(object target, string field, object value)
    {
        // The lookup covers public and non-public instance fields of the runtime type, but not
        // private fields declared in a base class.
        FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?? throw new MissingFieldException(target.GetType().Name, field);
        // SetValue throws an ArgumentException when the value's type does not fit the field, for
        // example a GameObject[] put into a GameObject field.
        info.SetValue(target, value);
    }
}
