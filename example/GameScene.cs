// The host's part of Unity for this game: builds the scene in code, as Unity would load it, runs
// its frames and turns commands into taps. Sprites and clips are blank placeholders.
using System;
using Game;
using UnityEngine;

namespace Example {
    /// <summary>
    /// Built once by build and then driven from outside: tap fakes a touch on one half of the
    /// screen and plays 0.4 s, run advances game time frame by frame, and status reads the state
    /// back as text.
    /// </summary>
    public class GameScene {
        public GameControl game;
        public HopperControl hopper;
        public CameraFollower follower;
        public EagleMaster eagles;
        public RowControl startRow;

        /// <summary>
        /// Wires every object and field in code before any frame runs. The Engine calls no Awake or
        /// Start until the first Step, so each script finds these fields already set.
        /// </summary>
        public static GameScene build() {
            var scene = new GameScene();
            var data = new GameObject("DataManager");
            data.AddComponent<LocalDataProvider>().appVersion = "1.0";
            var cloud = data.AddComponent<CloudDataProvider>();
            // GAME_CONFIG_URL, when set, replaces the URL the component starts with; otherwise
            // that default is kept.
            cloud.configUrl = Environment.GetEnvironmentVariable("GAME_CONFIG_URL") ?? cloud.configUrl;
            data.AddComponent<DataManager>();

            var control = new GameObject("GameControl");
            var game = scene.game = control.AddComponent<GameControl>();
            game.energyBar = control.AddComponent<EnergyBar>();
            game.themeManager = control.AddComponent<ThemeManager>();
            game.themeManager.themes = new[] { theme(0.8f, 0.9f, 1f), theme(0.9f, 1f, 0.9f), theme(1f, 0.9f, 0.8f) };
            // SoundManager finds this source with GetComponent in its Start, so it must sit on
            // this same object.
            control.AddComponent<AudioSource>();
            var sound = control.AddComponent<SoundManager>();
            sound.hopLeftSound = new AudioClip { name = "hop left" };
            sound.hopRightSound = new AudioClip { name = "hop right" };
            sound.drownSound = new AudioClip { name = "drown" };
            sound.birdSound = new AudioClip { name = "bird" };
            sound.captureSound = new AudioClip { name = "capture" };

            // The row prefab sits under an inactive holder, so it does not run in the scene.
            var holder = new GameObject("Prefabs");
            holder.SetActive(false);
            var prefab = child("Row", holder, 0, 0);
            var row = prefab.AddComponent<RowControl>();
            row.nextAnchor = child("NextAnchor", prefab, 0, 1).transform;
            row.leftLanding = landing(prefab, -1, 0, game);
            row.rightLanding = landing(prefab, 1, 0, game);
            // By default each landing leads to water one row up (see RowControl.connectNextRow).
            row.leftLanding.leftLanding = landing(prefab, -2, 1, null);
            // One shared middle landing at (0, 1): a right hop from the left landing at (-1, 0)
            // and a left hop from the right landing at (1, 0) both reach it.
            row.leftLanding.rightLanding = row.rightLanding.leftLanding = landing(prefab, 0, 1, null);
            row.rightLanding.rightLanding = landing(prefab, 2, 1, null);

            // Instantiate remaps fields that point into the prefab, so the clone's rightLanding is
            // its own landing, not the prefab's; with no parent, the clone is active and runs.
            var start = scene.startRow = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity).GetComponent<RowControl>();
            start.enablePad(Direction.RIGHT);
            start.setSelected(Direction.RIGHT);

            var hop = new GameObject("Hopper") { tag = "Player" };
            hop.transform.parent = start.rightLanding.transform;
            // The parent setter keeps the world position (0, 0) as local (-1, 0); zeroing it
            // afterwards puts the hopper on the landing at (1, 0).
            hop.transform.localPosition = Vector3.zero;
            hop.AddComponent<SpriteRenderer>();
            hop.AddComponent<Rigidbody2D>();
            hop.AddComponent<Collider2D>();
            hop.AddComponent<TapHandler>();
            var hopper = scene.hopper = hop.AddComponent<HopperControl>();
            hopper.game = game;
            hopper.soundManager = sound;
            hopper.hopperLeft = new Sprite();
            hopper.hopperRight = new Sprite();
            hopper.hopDuration = 0.3f;
            hopper.hopCurveX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.3f, 1));
            // X goes from 0 to 1 over the whole 0.3 s hop, while Y reaches 1 at 0.15 s and holds
            // there after its last key.
            hopper.hopCurveY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.15f, 1));
            hopper.startRow = start;
            hopper.startLanding = start.rightLanding;
            hopper.ripple = child("Ripple", hop, 0, 0);
            hopper.ripple.SetActive(false);
            hopper.shadow = child("Shadow", hop, 0, 0);
            var rowMaker = hop.AddComponent<RowMaker>();
            rowMaker.game = game;
            rowMaker.rowPrefab = prefab;
            rowMaker.startRow = start.gameObject;

            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.transform.position = hop.transform.position + new Vector3(0, 3, -10);
            cam.AddComponent<Camera>().aspect = 9f / 16;
            var follower = scene.follower = cam.AddComponent<CameraFollower>();
            follower.target = hop;
            follower.followX = true;
            follower.speedCurve = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(1, 1));

            // The eagles rest outside the screen at the hopper's height; the farther a swoop may
            // reach toward targetMax, the more hops were made, and at 20 hops most swoops pass it.
            var master = scene.eagles = child("Eagles", cam, 0, 0).AddComponent<EagleMaster>();
            master.game = game;
            master.leftEagle = eagle("Left Eagle", master, -4, sound);
            master.rightEagle = eagle("Right Eagle", master, 4, sound);
            return scene;
        }

        public void tap(Direction dir) {
            // With Screen.width 1080, LEFT taps at x = 270 and RIGHT at x = 810, the middle of
            // each half; y is 0.
            Input.Tap(new Vector2(dir == Direction.LEFT ? Screen.width / 4 : Screen.width * 3 / 4, 0));
            // 0.4 s is a little longer than the 0.3 s hopDuration set in build.
            run(0.4f);
        }

        public static void run(float seconds) {
            // Steps while Time.time has not passed end, so run(0) still runs one frame, which
            // Program uses to wake and start every script before its first status line.
            for (float end = Time.time + seconds; Time.time <= end;) {
                Engine.Step();
            }
        }

        // The player's view of the screen, as text.
        public string status() {
            // Reads the landing the hopper is parented to; if that parent has no LandingControl,
            // both next sides show as -.
            var at = hopper.transform.parent.GetComponent<LandingControl>();
            // The cast truncates, so 99.9 energy shows as 99%.
            return game.gameState + " " + hopper.hopState + ", score " + game.totalHops + ", energy " + (int)game.energyBar.energy
                + "%, next left " + kind(at?.leftLanding) + ", right " + kind(at?.rightLanding);
        }

        private static string kind(LandingControl landing) {
            return landing == null ? "-" : landing.isPad ? "ice" : "water";
        }

        /// <summary>
        /// Setting localPosition after the parent makes x and y offsets from the parent, whatever
        /// position the parent setter kept.
        /// </summary>
        private static GameObject child(string name, GameObject parent, float x, float y) {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        private static Theme theme(float r, float g, float b) {
            // Left and right faces are the top tint darkened to 80% and 60%; theme(0.8, 0.9, 1)
            // gives left (0.64, 0.72, 0.8) and right (0.48, 0.54, 0.6).
            return new Theme { iceTopTint = new Color(r, g, b, 1), iceLeftTint = new Color(r * 0.8f, g * 0.8f, b * 0.8f, 1),
                iceRightTint = new Color(r * 0.6f, g * 0.6f, b * 0.6f, 1), iceReflectionTint = new Color(r, g, b, 1) };
        }

        // A landing on the row; one with game holds a hidden pad, the others are water one row up.
        private static LandingControl landing(GameObject row, float x, float y, GameControl game) {
            var landing = child("Landing", row, x, y).AddComponent<LandingControl>();
            if (game != null) {
                var padObj = child("Pad", landing.gameObject, 0, 0);
                // The pad object starts inactive, so it and its scripts get no frames until
                // something activates it.
                padObj.SetActive(false);
                var pad = landing.pad = padObj.AddComponent<PadControl>();
                pad.game = game;
                pad.loadTheme = true;
                pad.iceTop = child("Top", padObj, 0, 0).AddComponent<SpriteRenderer>();
                pad.iceLeft = child("Left", padObj, 0, 0).AddComponent<SpriteRenderer>();
                pad.iceRight = child("Right", padObj, 0, 0).AddComponent<SpriteRenderer>();
                pad.iceReflection = child("Reflection", padObj, 0, 0).AddComponent<SpriteRenderer>();
                pad.iceReflection.color = new Color(1, 1, 1, 0.5f);
                pad.iceParticles = child("Particles", padObj, 0, 0);
                pad.iceParticles.SetActive(false);
            }
            return landing;
        }

        private static EagleControl eagle(string name, EagleMaster master, float x, SoundManager sound) {
            // With the camera at (1, 3, -10) and the master at its origin, local (x, -3) puts the
            // left eagle at world (-3, 0) and the right one at (5, 0).
            var go = child(name, master.gameObject, x, -3);
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<Collider2D>();
            var eagle = go.AddComponent<EagleControl>();
            eagle.game = master.game;
            eagle.soundManager = sound;
            eagle.master = master;
            eagle.targetMin = child("Target Min", master.gameObject, x * 0.75f, -3).transform;
            // For the left eagle, x = -4, so targetMin lies at local x -3, just inside its rest
            // spot, and targetMax at local x 97, far across the screen; the right eagle mirrors
            // them.
            eagle.targetMax = child("Target Max", master.gameObject, x * -24.25f, -3).transform;
            return eagle;
        }
    }
}
