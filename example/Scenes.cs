// The engine's part: builds the scenes that the engine would read from its scene files (0 main
// menu, 2 loading, 3 game), with the objects, names and settings that the scripts find.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These sizes set the arrays built below and the range that Describe walks over the menu's
    /// level buttons.
    /// </summary>
    public const int Levels = 25, Surroundings = 3;

    public static int Current { get; private set; }

    /// <summary>Handed to the engine stand-in, which calls it for each scene it loads.</summary>
    public static void Build(int index)
    {
        // Set before the switch, so an unknown index is still reported as the current scene.
        Current = index;
        switch (index)
        {
            case 0: MainMenu(); break;
            case 2: new GameObject("Loading").AddComponent<Loading>(); break;
            case 3: Game(); break;
            // By now Engine.Load has already destroyed every object not kept, so an unknown index
            // leaves only kept objects.
            default: Console.WriteLine("no scene " + index); return;
        }
        Console.WriteLine("scene loaded: " + index);
    }

    /// <summary>The sound player, in every scene that plays sounds; the engine keeps the first.</summary>
    public static GameObject SoundManager()
    {
        GameObject obj = new GameObject("SoundManager");
        obj.AddComponent<AudioSource>();
        SoundManager sounds = obj.AddComponent<SoundManager>();
        sounds.soundToPlay = new AudioClip { name = "click" };
        sounds.winClip = new AudioClip { name = "win" };
        sounds.splashClip = new AudioClip { name = "splash" };
        sounds.thudClip = new AudioClip { name = "thud" };
        sounds.powerupClip = new AudioClip { name = "power-up" };
        return obj;
    }

    /// <summary>
    /// A behaviour on a hidden object gets no Awake when the scene's build ends. Engine.Wake only
    /// wakes it once SetActive(true) is called.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>Hidden objects named NAME1 to NAMEcount.</summary>
    static GameObject[] Hidden(string name, int count) => Enumerable.Range(1, count).Select(i => Hidden(name + i)).ToArray();

    static void MainMenu()
    {
        // The overlay starts hidden, so Describe reports "fading" only while a Fade coroutine
        // holds it open.
        new GameObject("FadeManager").AddComponent<FadeManager>().fadeOverlay = Hidden("FadeOverlay");
        new GameObject("CrossPromotion").AddComponent<CrossPromotion>().cpIcon = Hidden("CrossPromotionIcon");
        GameObject music = new GameObject("MusicManager");
        // The clip is named so that AudioSource.Play prints "sound: menu music".
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
        music.AddComponent<MusicManager>();
        SoundManager();

        // The heading and message are separate Text objects whose text stays null until something
        // sets it.
        PopUpManager popUps = new GameObject("PopupCanvas").AddComponent<PopUpManager>();
        popUps.messagePopUp = Hidden("MessagePopUp");
        popUps.applicationQuitPopUp = Hidden("QuitPopUp");
        popUps.popUpHeadingText = new GameObject("PopUpHeading").AddComponent<Text>();
        popUps.popUpMessageText = new GameObject("PopUpMessage").AddComponent<Text>();

        AdsInappManager ads = new GameObject("AdsInAppManager").AddComponent<AdsInappManager>();
        ads.gameId = "game-id";
        ads.moreAppsURL = "https://example.com/more-games";
        ads.rateUsURL = "https://example.com/rate-us";
        ads.privacyPolicyURL = "https://example.com/privacy-policy";

        // Named "Canvas" because Program.Describe looks for the menu under that name.
        MainMenuUIManager menu = new GameObject("Canvas").AddComponent<MainMenuUIManager>();
        menu.mainMenu = Hidden("MainMenu");
        menu.selectScene = Hidden("SelectScene");
        menu.selectLevel = Hidden("SelectLevel");
        // Each array has 25 hidden objects, LevelButton1 to LevelButton25 and LevelLock1 to
        // LevelLock25. Entry i belongs to level i + 1.
        menu.Levels = Hidden("LevelButton", Levels);
        menu.levelLocks = Hidden("LevelLock", Levels);
        // Shows LevelButton1 to LevelButton5. Every lock stays hidden.
        for (int i = 0; i < 5; i++)
        {
            menu.Levels[i].SetActive(true);
        }
        // Made active, unlike LeftArrow, so the menu opens with only the right arrow showing.
        menu.RightArrow = new GameObject("RightArrow");
        menu.LeftArrow = Hidden("LeftArrow");
    }

    static void Game()
    {
        SoundManager();
        GameObject player = new GameObject("Player") { tag = "Player" };
        CapsuleCollider capsule = player.AddComponent<CapsuleCollider>();
        // Height 2 with its center at y 1, which Describe prints as "2.0 high".
        capsule.height = 2;
        capsule.center = new Vector3(0, 1, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animation>();
        player.AddComponent<GroundLogic>();

        // The UI, the controller and the logic share this object because GameLogic.Awake and
        // MainGameUIManager.Update call GetComponent<PlayerController>() on their own object.
        GameObject manager = new GameObject("GameManager");
        MainGameUIManager ui = manager.AddComponent<MainGameUIManager>();
        ui.starCountText = new GameObject("StarCount").AddComponent<Text>();
        // Starts at "0" so Describe shows stars before any AddStar.
        ui.starCountText.text = "0";
        ui.levelFailedPanel = Hidden("LevelFailedPanel");
        ui.watchVideoButton = Hidden("WatchVideoButton");

        PlayerController controller = manager.AddComponent<PlayerController>();
        controller.speed = 2;
        controller.idleAnimation = new AnimationClip { name = "idle", length = 1 };
        controller.walkingAnimation = new AnimationClip { name = "walk", length = 1 };
        controller.runningAnimation = new AnimationClip { name = "run", length = 0.7f };
        controller.slidingAnimation = new AnimationClip { name = "slide", length = 0.8f };
        controller.jumpAnimation = new AnimationClip { name = "jump", length = 0.9f };
        controller.fallingAnimation = new AnimationClip { name = "fall", length = 1 };

        GameLogic logic = manager.AddComponent<GameLogic>();
        logic.player = player;
        // All levels and surroundings start hidden. GameLogic.Awake shows the ones that the saved
        // levelSelected and SceneSelected values pick, counting from 1.
        logic.levels = Hidden("Level", Levels);
        logic.sceneSurroundings = Hidden("Surroundings", Surroundings);
        GameObject bones = new GameObject("PlayerBones");
        // A single body stands in for the ragdoll. It stays kinematic until EnableRagdoll clears
        // the flag.
        logic.ragdollBodies = new[] { bones.AddComponent<Rigidbody>() };
        logic.ragdollBodies[0].isKinematic = true;
        logic.levelCompletePanel = Hidden("LevelCompletePanel");

        // After the player and the manager, so the camera follows the player's new position.
        controller.mainCamera = new GameObject("Camera");
        // GameLogic.Awake reads this camera's CameraMotor. That works even though the camera is
        // set after GameLogic is added, because Awake runs only once the whole scene is built.
        controller.mainCamera.AddComponent<CameraMotor>();

        new GameObject("Ground");
        for (int i = 1; i <= 3; i++)
        {
            // Stars stand at z 4, 8 and 12, at height 1.
            new GameObject("Star" + i).AddComponent<Star>().transform.position = new Vector3(0, 1, 4 * i);
        }
        // The hurdle at z 10 lies between the second and third stars, and the finish lies at z 20.
        new GameObject("Hurdle") { tag = "Hurdle" }.transform.position = new Vector3(0, 0, 10);
        new GameObject("Finish").AddComponent<GameFinished>().transform.position = new Vector3(0, 0, 20);
    }
}
