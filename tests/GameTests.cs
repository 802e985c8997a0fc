/*
 * Drives the game scene through the shared scene-test base: each test starts the engine on a scene
 * with chosen saved values, runs frames, and then checks players, panels, sounds and saved values.
 * The static properties look their objects up by name on every use, so they keep working after a
 * scene reload. Contacts and pickups are not left to physics: Touch, Leave and Enter send the
 * collision and trigger messages directly. The shared engine state means each test rebuilds its
 * own world through Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : SceneTest
{
    static GameObject Player => GameObject.Find("Player");
    static PlayerController Controller => Find<PlayerController>("GameManager");
    static GameLogic Logic => Find<GameLogic>("GameManager");
    /// <summary>
    /// The name of the clip the player's Animation is playing, or null when none is, which the
    /// hurdle test relies on.
    /// </summary>
    static string Clip => Player.GetComponent<Animation>().playing;
    static AudioSource Sounds => Find<AudioSource>("SoundManager");

    /// <summary>The game scene as the menu leaves it: level 1 in the first surroundings chosen.</summary>
    static void StartGame(params string[] saved)
    {
        // The caller's saved values come first, and level 1 with surroundings 1 are added after
        // them; one frame then runs so the scene has updated once before the test acts.
        Start(3, saved.Concat(new[] { "levelSelected=1", "SceneSelected=1" }).ToArray());
        Engine.Frame();
    }

    /// <summary>
    /// Builds a Collision around the named object and hands it straight to the player, standing in
    /// for physical contact such as landing on "Ground".
    /// </summary>
    static void Touch(string name) => Player.SendMessage("OnCollisionEnter", new Collision(GameObject.Find(name)));

    static void Leave(string name) => Player.SendMessage("OnCollisionExit", new Collision(GameObject.Find(name)));

    /// <summary>
    /// Unlike Touch, the message goes to the named object (a star or the finish), with the player's
    /// capsule as the entering collider.
    /// </summary>
    static void Enter(string name) => GameObject.Find(name).SendMessage("OnTriggerEnter", Player.GetComponent<CapsuleCollider>());

    [Fact]
    public void LoadingLoadsTheGameWithTimeRunning()
    {
        Start(2, "levelSelected=1", "SceneSelected=1");
        // Time is frozen before the first frame, so the assertions show that scene 2 moves on to
        // scene 3 and puts timeScale back to 1.
        Time.timeScale = 0;
        Engine.Frame();
        Assert.Equal(3, Scenes.Current);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ChosenLevelAndSurroundingsShowAndThePlayerIsHandedOn()
    {
        Start(3, "levelSelected=4", "SceneSelected=2");
        // Saved values count from 1 and the arrays from 0: level 4 maps to index 3 and
        // surroundings 2 to index 1, and each must be the only active entry.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, Scenes.Levels).Where(i => Logic.levels[i].activeInHierarchy));
        Assert.Equal(new[] { 1 }, Enumerable.Range(0, Scenes.Surroundings).Where(i => Logic.sceneSurroundings[i].activeInHierarchy));
        Assert.Same(Player, Controller.activePlayer);
        Assert.Same(Player, Find<CameraMotor>("Camera").playerObject);
    }

    [Fact]
    public void AxisRunsWalksAndTurnsThePlayerWithTheCameraFollowing()
    {
        StartGame();
        Transform player = Player.transform;
        float step = Controller.speed / 10;
        // Sets the axis, lets one frame pass, and measures only the next frame's displacement, so
        // whatever happens on the frame the axis changes is not counted.
        Vector3 Stride(float axis)
        {
            Input.SetAxis("Horizontal", axis);
            Engine.Frame();
            Vector3 before = player.position;
            Engine.Frame();
            return player.position - before;
        }
        AssertNear(new Vector3(0, 0, 0.5f * step), Stride(0.5f));
        Assert.Equal("run", Clip);
        AssertNear(new Vector3(0, 0, 0.2f * step), Stride(0.2f));
        Assert.Equal("walk", Clip);
        // Backward input is scaled down: -0.5 moves only -0.3 of a step, and it turns the player
        // round to 180 degrees while keeping the walk clip.
        AssertNear(new Vector3(0, 0, -0.3f * step), Stride(-0.5f));
        Assert.Equal(180, player.localEulerAngles.y, 3);
        Assert.Equal("walk", Clip);
        AssertNear(new Vector3(), Stride(0));
        Assert.Equal("idle", Clip);

        CameraMotor camera = Find<CameraMotor>("Camera");
        AssertNear(player.position + camera.offset, camera.transform.position);
        Vector3 offset = camera.offset;
        float distance = System.MathF.Sqrt(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z);
        // Length times forward must equal minus the offset, so the camera looks straight at the
        // player; with an offset of (0, 3, -5), forward times 5.83 is (0, -3, 5).
        AssertNear(new Vector3() - camera.offset, camera.transform.forward * distance);
    }

    [Fact]
    public void JumpOnceInTheAirAndSlideUntilTheClipEnds()
    {
        StartGame();
        Rigidbody body = Player.GetComponent<Rigidbody>();
        CapsuleCollider capsule = Player.GetComponent<CapsuleCollider>();
        Controller.Jump();
        AssertNear(new Vector3(0, 30, 0), body.velocity);
        Assert.Equal("jump", Clip);
        // Velocity is cleared so that a second jump in the air would show up; it must stay zero,
        // and an airborne slide must leave the capsule at full height.
        body.velocity = new Vector3();
        Controller.Jump();
        Controller.Slide();
        AssertNear(new Vector3(), body.velocity);
        Assert.Equal(2, capsule.height);

        Touch("Ground");
        Controller.Slide();
        Assert.Equal("slide", Clip);
        Assert.Equal(1, capsule.height);
        // Sliding halves the capsule to 1 and its centre to 0.5, so the bottom stays on the
        // ground.
        AssertNear(new Vector3(0, 0.5f, 0), capsule.center);
        // Seconds runs one frame beyond the time asked for, so the slide is still on 0.1 s before
        // the clip ends and over once those 0.1 s have passed.
        Seconds(Controller.slidingAnimation.length - 0.1f);
        Assert.Equal(1, capsule.height);
        Seconds(0.1f);
        Assert.Equal(2, capsule.height);
        AssertNear(new Vector3(0, 1, 0), capsule.center);
        Assert.True(Controller.isIdle);
    }

    [Fact]
    public void LeavingTheGroundWithoutAJumpFallsAndTouchingItIdles()
    {
        StartGame();
        Controller.Jump();
        Leave("Ground");
        // Leaving the ground during a jump does not count as falling.
        Assert.False(Controller.isFalling);
        Touch("Ground");
        Assert.True(Controller.isIdle && !Controller.isJumping);

        Leave("Ground");
        Input.SetAxis("Horizontal", 0.5f);
        Engine.Frame();
        // Once airborne without a jump, one frame at axis 0.5 moves only speed / 25 times the
        // axis, against speed / 10 on the ground.
        Assert.Equal(0.5f * Controller.speed / 25, Player.transform.position.z, 4);
        Assert.Equal("fall", Clip);
        Touch("Ground");
        Assert.True(Controller.isIdle && !Controller.isFalling);
    }

    [Fact]
    public void HurdleStopsThePlayerAndOffersAVideoOnlyWhenOneIsReady()
    {
        StartGame();
        Touch("Hurdle");
        Assert.False(Controller.enabled);
        Assert.Null(Clip);
        Assert.False(Logic.ragdollBodies[0].isKinematic);
        Assert.Equal("thud", Sounds.clip.name);
        Assert.True(Find<MainGameUIManager>("GameManager").levelFailedPanel.activeInHierarchy);
        Assert.False(Find<MainGameUIManager>("GameManager").watchVideoButton.activeInHierarchy);
        Input.SetAxis("Horizontal", 0.5f);
        Engine.Frames(2);
        // With the controller disabled, input over two frames leaves the player at the origin.
        AssertNear(new Vector3(), Player.transform.position);

        // Going through scene 0 for a frame before loading the game is what makes the watch-video
        // button show after the hurdle; starting straight in scene 3 leaves it hidden.
        Start(0, "levelSelected=1", "SceneSelected=1");
        Engine.Frame();
        SceneManager.LoadScene(3);
        Engine.Frame();
        Touch("Hurdle");
        Assert.True(Find<MainGameUIManager>("GameManager").watchVideoButton.activeInHierarchy);
    }

    [Fact]
    public void StarCountsOnceWithItsSoundAndIsGoneWhileOthersSpin()
    {
        StartGame();
        GameObject star = GameObject.Find("Star1");
        Transform other = GameObject.Find("Star2").transform;
        float turned = other.localEulerAngles.y;
        Enter("Star1");
        // The second entry must not count again: the text stays "1".
        Enter("Star1");
        Assert.Equal("1", Find<MainGameUIManager>("GameManager").starCountText.text);
        Assert.Equal("power-up", Sounds.clip.name);
        Engine.Frame();
        // A destroyed Unity object converts to false, so after the frame the star is gone, while
        // the other star turns one degree in that same frame.
        Assert.False(star);
        Assert.Null(GameObject.Find("Star1"));
        Assert.Equal(turned + 1, other.localEulerAngles.y, 3);
    }

    [Fact]
    public void FinishUnlocksTheNextLevelAndShowsTheCompletePanel()
    {
        Start(3, "levelSelected=4", "SceneSelected=1", "level5Locked=1");
        Engine.Frame();
        Enter("Finish");
        Engine.Frame();
        Assert.Equal("win", Sounds.clip.name);
        // Finishing level 4 clears the lock on level 5 in the save file at once, but the complete
        // panel only appears after winDelay.
        Assert.True(Saved("level5Locked=0"));
        Assert.False(Logic.levelCompletePanel.activeInHierarchy);
        Seconds(Logic.winDelay);
        Assert.True(Logic.levelCompletePanel.activeInHierarchy);

        SceneManager.LoadScene(0);
        Engine.Frame();
        Find<MainMenuUIManager>("Canvas").PlayPressed();
        // Lock index 4 is level 5, so the saved unlock carries over to the menu.
        Assert.False(Find<MainMenuUIManager>("Canvas").levelLocks[4].activeInHierarchy);
    }

    [Fact]
    public void OneSoundManagerLivesAcrossScenes()
    {
        Start(0, "levelSelected=1", "SceneSelected=1");
        Engine.Frame();
        GameObject first = GameObject.Find("SoundManager");
        Assert.False(Scenes.SoundManager());
        SceneManager.LoadScene(3);
        Engine.Frame();
        // The manager made in scene 0 survives the load, and the game's pickup sounds play on that
        // same AudioSource.
        Assert.Same(first, GameObject.Find("SoundManager"));
        Enter("Star1");
        Assert.Equal("power-up", first.GetComponent<AudioSource>().clip.name);
    }
}
