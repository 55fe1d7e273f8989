/*
 * Plays each game feature through a fresh GameScene, feeding text lines as frames and checking
 * objects and stats. xUnit makes a new instance per test, so the field initializer rebuilds the
 * scene and resets the static engine. xUnit runs the tests of one class one at a time, which keeps
 * that shared state apart.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the game, played frame by frame in the example's scene, and the rules they rest on.
/// </summary>
public class JobTests {
    GameScene scene = new GameScene();

    void Run(params string[] lines) {
        foreach (string line in lines) {
            scene.Frame(line);
        }
    }

    /// <summary>
    /// Each empty line is one frame with nothing held, 0.02 s of game time at time scale 1, so
    /// Wait(50) is one second.
    /// </summary>
    static string[] Wait(int frames) => Enumerable.Repeat("", frames).ToArray();

    string PlayerState => GameScene.State(scene.player);

    /// <summary>
    /// Swaps Console.Out for a StringWriter to catch what the stub's Debug calls print.
    /// </summary>
    static string Printed(Action action) {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        action();
        Console.SetOut(console);
        return printed.ToString();
    }

    [Fact]
    public void MovesAndAnimatesFromInput() {
        // Each case runs one frame after the previous. Jump wins over running, Fire3 with Vertical
        // is Run, and Fire3 alone is Idle.
        var cases = new[] {
            ("Jump Fire3 Vertical=1", "Comp|Jump"), ("Fire3 Vertical=1", "Comp|Run"), ("Fire3", "Comp|Idle"),
            ("Vertical=1", "Comp|Walk"), ("Vertical=-1", "Comp|StepBack"), ("Horizontal=1", "Comp|StrafeRight"), ("", "Comp|Idle")
        };
        foreach ((string line, string state) in cases) {
            Run(line);
            Assert.Equal(state, PlayerState);
        }
        scene.stats.fullness = 50;
        float x = scene.player.transform.position.x;
        Run("Horizontal=-1");
        Assert.Equal("Comp|StrafeLeft", PlayerState);
        // Expects the x change -0.01375 = -0.025 × 0.55, where 0.55 is the animator speed that
        // fullness 50 gives in the stats test.
        Assert.Equal(-0.025 * 0.55, scene.player.transform.position.x - x, 5);
    }

    [Fact]
    public void FreeCursorStopsPlayerAndCamera() {
        // Escape is down on the first line and only held on the second, where movement and Mouse X
        // are ignored.
        Run("Escape", "Escape Vertical=1 Mouse_X=2");
        Assert.True(Cursor.visible);
        Assert.Equal("Comp|Idle", PlayerState);
        Assert.Equal(0, scene.rig.localRotation.eulerAngles.y, 3);
        Run("BackQuote Mouse_X=2");
        Assert.False(Cursor.visible);
        Assert.Equal(3, scene.rig.localRotation.eulerAngles.y, 3);
    }

    [Fact]
    public void BiteLandsOncePerAttackState() {
        // The first empty frame lets the spawner place its first compy. Four held Fire1 frames
        // land one bite, taking health from 2 to 1. After a release, Fire1 starts the next attack
        // state and lands the second bite.
        Run("", "Fire1", "Fire1", "Fire1", "Fire1");
        BasicAI compy = scene.spawner.compies[0];
        Assert.Equal(1, compy.health);
        Assert.Equal(98, scene.stats.stamina, 3);
        Run("", "Fire1", "Fire1");
        Assert.Equal(0, compy.health);
        Assert.Equal("Comp|Die", GameScene.State(compy.gameObject));
    }

    [Fact]
    public void EatsANearCarcassElseChirps() {
        Run("", "E");
        Assert.Equal("Comp|Chirp", PlayerState);
        // Two bites leave a carcass for E to eat, after which the spawner lists only a
        // replacement.
        Run("Fire1", "Fire1", "", "Fire1", "Fire1");
        BasicAI carcass = scene.spawner.compies[0];
        float stamina = scene.stats.stamina;
        Run("E");
        Assert.Equal("Comp|Eat", PlayerState);
        Assert.DoesNotContain(carcass, scene.spawner.compies);
        Assert.Single(scene.spawner.compies);
        Assert.Equal(10, scene.stats.fullness);
        Assert.Equal(stamina - 5, scene.stats.stamina, 3);
        Run("", "E");
        Assert.Equal("Comp|Chirp", PlayerState);
        // The carcass goes between 92 and 112 frames after being eaten, about 1.8 to 2.2 s. ==
        // null turns true once Engine.Remove marks it destroyed.
        Run(Wait(90));
        Assert.True(carcass != null);
        Run(Wait(20));
        Assert.True(carcass == null);
    }

    [Fact]
    public void RelievesAPoopWhereThePlayerStands() {
        Run("Horizontal=1");
        scene.stats.fullness = 50;
        Run("X");
        Assert.Equal("Comp|Duck", PlayerState);
        Assert.Equal(29.99, scene.stats.fullness, 3);
        Assert.Equal(scene.player.transform.position, GameScene.All<Poop>().Single().transform.position);
    }

    [Fact]
    public void PoopGrowsGassesAndGoes() {
        Run("X");
        Poop poop = GameScene.All<Poop>().Single();
        // With the prefab's duration 0.5 and lifespan 2, the poop is mid-growth at 0.2 s and full
        // size without gas at 0.6 s. Its gas is on at 1.2 s, and it is removed by 2.2 s.
        Run(Wait(10));
        Assert.InRange(poop.transform.localScale.x, 0.1, 0.9);
        Run(Wait(20));
        Assert.Equal(1, poop.transform.localScale.x, 3);
        Assert.False(poop.gas.activeSelf);
        Run(Wait(30));
        Assert.True(poop.gas.activeSelf);
        Run(Wait(50));
        Assert.True(poop == null);
    }

    [Fact]
    public void NumberKeysUseTheirSlotsEveryFrameHeld() {
        Run("Alpha1");
        Assert.True(scene.menu.activeSelf);
        // Alpha1 stays held, so there is no key-down, yet the menu toggles back: the slot fires on
        // every held frame.
        Run("Alpha1");
        Assert.False(scene.menu.activeSelf);
        Assert.False(Engine.quit);
        Run("Alpha0");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SlotButtonsToggleShowAndHideTheMenu() {
        scene.slots[1].onClick.Invoke();
        // Slot 2 only shows, slot 1 toggles, and slot 3 hides.
        scene.slots[1].onClick.Invoke();
        Assert.True(scene.menu.activeSelf);
        scene.slots[0].onClick.Invoke();
        Assert.False(scene.menu.activeSelf);
        scene.slots[0].onClick.Invoke();
        scene.slots[2].onClick.Invoke();
        Assert.False(scene.menu.activeSelf);
    }

    [Fact]
    public void StatsFollowFullnessAndShowOnTheBars() {
        scene.stats.fullness = 50;
        // Hunger 150 is cut to 100 within the frame. The bars read 0.5 for hunger 100 and 0.25 for
        // fullness 50.
        scene.stats.hunger = 150;
        Run("");
        Vector3 scale = scene.player.transform.localScale;
        Assert.Equal((0.575, 0.2625, 0.375), (Math.Round(scale.x, 4), Math.Round(scale.y, 4), Math.Round(scale.z, 4)));
        Assert.Equal(0.55, scene.player.GetComponent<Animator>().speed, 3);
        Assert.Equal(100, scene.stats.hunger);
        Assert.Equal(0.5, scene.stats.hungerImage.fillAmount, 3);
        Assert.Equal(0.25, scene.stats.fullnessImage.fillAmount, 3);
        Assert.Equal(0.9, scene.stats.healthImage.fillAmount, 3);
        Assert.Equal(("0.5500", "10.0", "0.01"), (scene.stats.speed.text, scene.stats.damage.text, scene.stats.expeirenceText.text));
        scene.stats.fullness = -10;
        Run("");
        // Damage reads 1.0 for fullness both below 0 and above 100.
        Assert.Equal("1.0", scene.stats.damage.text);
        scene.stats.fullness = 110;
        Run("");
        Assert.Equal("1.0", scene.stats.damage.text);
    }

    [Fact]
    public void DeadPlayerDiesAndIgnoresAllButTheCursor() {
        scene.stats.health = 0;
        // The dead player shows Die even with Jump held and ignores relieving, strafing and number
        // keys, but Escape still frees the cursor.
        Run("Jump");
        Assert.True(scene.stats.isDead);
        Assert.Equal("Comp|Die", PlayerState);
        Run("X Horizontal=1 Alpha1");
        Assert.Empty(GameScene.All<Poop>());
        Assert.Equal(0, scene.player.transform.position.x);
        Assert.False(scene.menu.activeSelf);
        Run("Escape");
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void SecondPlayerStatsIsRefused() {
        // A first frame lets the real stats take the singleton. The Instantiate copy starts on the
        // next frame and is refused.
        Run("");
        string printed = Printed(() => {
            UnityEngine.Object.Instantiate(scene.player);
            Run("");
        });
        Assert.Contains("Refusing to instantiate multiple player stats.", printed);
        Assert.Same(scene.stats, PlayerStats.singleton);
    }

    [Fact]
    public void SpawnerKeepsACompyNear() {
        Run("");
        BasicAI first = scene.spawner.compies.Single();
        Assert.Equal(scene.spawner.transform.position, first.transform.position);
        first.transform.position = new Vector3(0, 0, 30);
        Run("");
        Assert.Equal(2, scene.spawner.compies.Count);
        // Destroy with no delay removes the compy at the end of the next frame, and a second frame
        // lets the spawner drop it.
        UnityEngine.Object.Destroy(first.gameObject);
        Run("", "");
        Assert.DoesNotContain(first, scene.spawner.compies);
        Assert.Single(scene.spawner.compies);
    }

    [Fact]
    public void CameraTurnsTiltsWithinLimitsAndZooms() {
        // Mouse X 2 yaws the rig 3 degrees, Mouse Y 4 tilts the pivot 6, and scroll 0.1 moves the
        // camera from x -5 to -4. Tilt stops at 75 up and at 315, that is -45, down.
        Run("Mouse_X=2 Mouse_Y=4 Mouse_ScrollWheel=0.1");
        Assert.Equal(3, scene.rig.localRotation.eulerAngles.y, 3);
        Assert.Equal(6, scene.pivot.localRotation.eulerAngles.z, 3);
        Assert.Equal(-4, scene.cam.localPosition.x, 3);
        Run("Mouse_Y=100");
        Assert.Equal(75, scene.pivot.localRotation.eulerAngles.z, 3);
        Run("Mouse_Y=-100");
        Assert.Equal(315, scene.pivot.localRotation.eulerAngles.z, 3);
        // With time scale 0, deltaTime is 0 and the yaw stays at 3.
        Time.timeScale = 0;
        Run("Mouse_X=2");
        Assert.Equal(3, scene.rig.localRotation.eulerAngles.y, 3);
    }

    [Fact]
    public void FaceTargetLooksAtThePlayer() {
        scene.player.transform.position = new Vector3(3, 0, -1);
        Run("");
        // From (3, 0, 3) the player at (3, 0, -1) lies straight along -z.
        Assert.Equal(0, Vector3.Angle(new Vector3(0, 0, -1), scene.watcher.transform.forward), 2);
    }

    [Fact]
    public void FieldOfViewSeesTaggedObjectsAheadAndNear() {
        FieldOfView fieldOfView = scene.player.GetComponent<FieldOfView>();
        Assert.DoesNotContain("DrawLine", Printed(() => Run("", "")));
        BasicAI compy = scene.spawner.compies.Single();
        Assert.Equal(compy.gameObject, fieldOfView.visibleTargets.Single());
        // Behind the player the angle is 180, over half of 120, and at z 11 the distance exceeds
        // 10. At (1, 0, 2) the distance is about 2.24 and the angle 26.6 degrees, so the compy is
        // seen.
        compy.transform.position = new Vector3(0, 0, -2);
        Run("Fire1", "Fire1", "Fire1");
        Assert.Empty(fieldOfView.visibleTargets);
        Assert.Equal(2, compy.health);
        compy.transform.position = new Vector3(0, 0, 11);
        Run("");
        Assert.Empty(fieldOfView.visibleTargets);
        compy.transform.position = new Vector3(1, 0, 2);
        GlobalVariables.Debug_FieldOfView = true;
        string printed = Printed(() => Run(""));
        GlobalVariables.Debug_FieldOfView = false;
        Assert.Contains("DrawLine (0.00, 0.00, 0.00) (1.00, 0.00, 2.00)", printed);
    }
}
