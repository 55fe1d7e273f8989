/*
 * Builds a playable scene in code and plays it one typed line per frame. The constructor makes a
 * compy and a poop first, then calls Engine.Reset, which drops both from the scene so they serve
 * only as originals for Instantiate. It then builds the player, HUD, spawner, camera rig, menu
 * buttons and watcher. Frame turns a line into held keys and axes for Input, runs one Engine frame
 * and returns Describe's one-line summary.
 */
using System.Globalization;
using AlneRio.Inventory;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene that the editor would hold, runs a frame for a line of typed
/// input and tells what a player would see.
/// </summary>
public class GameScene {
    /// <summary>
    /// Thirteen animator state names, each with the "Comp|" prefix the Animator is played with; a
    /// current state missing from this list prints as empty.
    /// </summary>
    static readonly string[] States = "Idle Jump Run Walk StepBack StrafeLeft StrafeRight Chirp Duck Eat Die AttackA AttackB".Split(' ').Select(s => "Comp|" + s).ToArray();

    public GameObject player, menu, watcher;
    public PlayerStats stats;
    public CompySpawner spawner;
    public Transform rig, pivot, cam;
    public Button[] slots = new Button[10];

    public GameScene() {
        // Prefabs are assets: built before the scene is emptied, so outside it.
        GameObject compy = Creature("Compy");
        compy.tag = "Compy";
        BasicAI compyAI = compy.AddComponent<BasicAI>();
        // Overrides BasicAI's default of 100; Instantiate makes memberwise clones, so copies of
        // this component start with 2.
        compyAI.health = 2;
        Poop poop = new GameObject("Poop").AddComponent<Poop>();
        poop.duration = 0.5f;
        poop.lifespan = 2;
        poop.gas = new GameObject("Gas");
        poop.gas.transform.parent = poop.transform;
        poop.gas.SetActive(false);
        // Everything built after this line is in Engine.objects and has its scripts run each
        // frame; the two prefabs above are not, so tag searches and All skip them.
        Engine.Reset();
        // Unity starts each play session with fresh statics.
        PlayerStats.singleton = null;

        player = Creature("Player");
        stats = player.AddComponent<PlayerStats>();
        stats.healthImage = Ui<Image>("HealthBar");
        stats.staminaImage = Ui<Image>("StaminaBar");
        stats.hungerImage = Ui<Image>("HungerBar");
        stats.fullnessImage = Ui<Image>("FullnessBar");
        stats.damage = Ui<Text>("DamageText");
        stats.speed = Ui<Text>("SpeedText");
        stats.expeirenceText = Ui<Text>("ExperienceText");
        FieldOfView fieldOfView = player.AddComponent<FieldOfView>();
        fieldOfView.viewRadius = 10;
        fieldOfView.viewAngle = 120;
        fieldOfView.targetTag = "Compy";
        PlayerInput_Compy input = player.AddComponent<PlayerInput_Compy>();
        input.biteRange = 3;
        input.poop = poop;
        input.actionBar = Ui<ActionBar>("ActionBar");
        // While the bool "Attack" is on, the stub animator shows an attack state. Each time the
        // bool comes on, it moves to the next state: AttackA on turn 0, AttackB after a release on
        // turn 1, then AttackA again.
        Animator anim = player.GetComponent<Animator>();
        anim.stateBool = "Attack";
        anim.stateList = new[] { "Comp|AttackA", "Comp|AttackB" };

        spawner = new GameObject("Spawner").AddComponent<CompySpawner>();
        // The spawner sits two units along the player's forward +z from the origin. A compy there
        // is inside the bite range of 3 and the 10-unit, 120-degree view set above.
        spawner.transform.position = new Vector3(0, 0, 2);
        spawner.compyPrefab = compyAI;

        // The hierarchy runs player > rig > pivot > camera: the pivot sits one unit up and the
        // camera five units along the pivot's negative x.
        ThirdPersonCamera2 camera = new GameObject("CameraRig").AddComponent<ThirdPersonCamera2>();
        rig = camera.transform;
        rig.parent = player.transform;
        camera.lookAt = player.transform;
        camera.pivot = new GameObject("Pivot");
        pivot = camera.pivot.transform;
        pivot.parent = rig;
        pivot.localPosition = new Vector3(0, 1, 0);
        cam = new GameObject("Camera") { tag = "MainCamera" }.transform;
        cam.gameObject.AddComponent<Camera>();
        cam.parent = pivot;
        cam.localPosition = new Vector3(-5, 0, 0);

        menu = new GameObject("Menu");
        menu.SetActive(false);
        ButtonUtilities utilities = Ui<ButtonUtilities>("Utilities");
        for (int i = 0; i < 10; i++) {
            // Index i holds the button named Slot(i + 1), matching ActionBar.Use, which clicks
            // slots[slot - 1].
            slots[i] = Ui<Button>("Slot" + (i + 1));
        }
        input.actionBar.slots = slots;
        slots[0].onClick.AddListener(() => utilities.GameObjectToggleActive(menu));
        slots[1].onClick.AddListener(() => utilities.GameObjectSetActive(menu));
        slots[2].onClick.AddListener(() => utilities.GameObjectSetInactive(menu));
        slots[9].onClick.AddListener(utilities.ExitApplication);

        watcher = new GameObject("Watcher");
        watcher.transform.position = new Vector3(3, 0, 3);
        watcher.AddComponent<FaceTarget>().target = player.transform;
    }

    static GameObject Creature(string name) {
        var go = new GameObject(name);
        go.AddComponent<Animator>();
        go.AddComponent<AllCompy>();
        return go;
    }

    static T Ui<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Runs one frame with the keys, buttons and Name=value axes of the line held, and tells what
    /// the player sees after it.
    /// </summary>
    public string Frame(string line) {
        var held = new List<string>();
        var axes = new Dictionary<string, float>();
        // A word with exactly one '=' is an axis, with underscores turned into spaces, so
        // "Mouse_X=2" sets "Mouse X" to 2. Any other word is a held key or button: "Fire3
        // Vertical=1" holds Fire3 and sets Vertical to 1. A value that is not a number makes
        // float.Parse throw.
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
            string[] pair = word.Split('=');
            if (pair.Length == 2) {
                axes[pair[0].Replace('_', ' ')] = float.Parse(pair[1], CultureInfo.InvariantCulture);
            } else {
                held.Add(word);
            }
        }
        // Input.Set moves the previous line's keys into its last set, so a key counts as down only
        // on the first of consecutive lines holding it. An empty line releases everything.
        Input.Set(held, axes);
        Engine.Frame();
        return Describe();
    }

    /// <summary>
    /// The creature's animation state, none before its first frame.
    /// </summary>
    public static string State(GameObject creature) {
        AllCompy compy = creature.GetComponent<AllCompy>();
        // anim is set only in AllCompy.Start, on the object's first frame, so before then this
        // gives "". A state not in States gives null.
        return compy.anim == null ? "" : compy.getCurrentAnimatorState0(States);
    }

    /// <summary>
    /// Reads only Engine.objects, so prefabs and removed objects are left out.
    /// </summary>
    public static IEnumerable<T> All<T>() => Engine.objects.Select(o => o.GetComponent<T>()).Where(c => c != null);

    string Describe() {
        string line = $"#{Time.frameCount} {State(player)} at {player.transform.position} scale {player.transform.localScale}"
            + $" | health {stats.healthImage.fillAmount:F2} stamina {stats.staminaImage.fillAmount:F2} hunger {stats.hungerImage.fillAmount:F2} fullness {stats.fullnessImage.fillAmount:F2}"
            + $" | speed {stats.speed.text} damage {stats.damage.text} experience {stats.expeirenceText.text}"
            + (stats.isDead ? " | dead" : " | alive") + (Cursor.visible ? " | cursor free" : " | cursor locked");
        foreach (BasicAI compy in All<BasicAI>()) {
            line += $" | compy at {compy.transform.position} health {compy.health:F1} {State(compy.gameObject)}";
        }
        foreach (Poop poop in All<Poop>()) {
            line += $" | poop scale {poop.transform.localScale} gas {(poop.gas.activeSelf ? "on" : "off")}";
        }
        return line + $" | rig {rig.localRotation.eulerAngles} pivot {pivot.localRotation.eulerAngles} camera {cam.localPosition}"
            + (menu.activeSelf ? " | menu shown" : " | menu hidden") + $" | watcher looks {watcher.transform.forward}";
    }
}
