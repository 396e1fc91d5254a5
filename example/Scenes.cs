/*
 * Registers the two scenes with the engine as builder methods, each creating all its objects in
 * code. Splash holds a SplashScript pointed at Main. Main builds the sound controllers, one player
 * per character, templates for what scripts instantiate, the opening level, the camera and the UI.
 * Small helpers each add one component with plain values: Make places objects, Prefab keeps
 * templates out of the scene, and Ui and Press build screen objects, with Press wiring a Button to
 * a target and a method name. Script fields named after a character are filled by reflection from
 * Characters, and BuildMain ends in BuildUi, which calls BuildStore midway.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    /// <summary>
    /// Builds the game's two scenes in code, as the engine would load them: every object the
    /// scripts use, wired as they read it. Art and sounds are blank placeholders; the values a
    /// scene would set get plain working ones. World units: the player flies right between floor
    /// spikes at y -3.2 and ceiling spikes at y 6.7. UI positions are pixels of a 1920x1080 screen.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The characters that StoreMasterController names, regular first.</summary>
        public static readonly string[] Characters =
        {
            "regular", "piggy", "robot", "pirate", "chameleon", "secondRobot", "pug", "owl", "ninja", "fox", "panda",
            "hippo", "polarBear", "lion", "bear", "bird", "sheep", "husky", "tiger", "cat", "monkey", "duck", "penguin"
        };

        /// <summary>
        /// A petal and the colour block of the same colour share one value, and the yellow petal
        /// and yellow block are both drawn in Magenta.
        /// </summary>
        static readonly Color Grey = new Color32(120, 120, 120, 255);
        static readonly Color Red = new Color32(246, 70, 70, 255), Teal = new Color32(43, 196, 237, 255);
        static readonly Color Green = new Color32(57, 213, 90, 255), Magenta = new Color32(216, 77, 255, 255);
        static readonly Color GemBlue = new Color32(79, 226, 255, 255);

        /// <summary>
        /// Only the builder methods are handed over under their scene names; no object is created
        /// by this call.
        /// </summary>
        public static void Register()
        {
            Engine.AddScene("Splash", Splash);
            Engine.AddScene("Main", BuildMain);
        }

        static void Splash()
        {
            // The splash object carries only the script, with Main as the scene it names.
            Make("Splash").AddComponent<SplashScript>().levelToLoad = "Main";
        }

        /// <summary>
        /// Upper-cases the first character and keeps the rest, so secondRobot becomes SecondRobot
        /// and yields names like SecondRobotPlayer and selectSecondRobot. An empty key has no first
        /// character and throws.
        /// </summary>
        public static string Capital(string key) => char.ToUpperInvariant(key[0]) + key.Substring(1);

        /// <summary>
        /// The position is set after parenting, so x and y are local to the parent when one is
        /// given and world coordinates otherwise. The active flag is applied last, after the tag,
        /// parent and position are set.
        /// </summary>
        static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
        {
            var obj = new GameObject(name) { tag = tag };
            if (parent != null)
            {
                obj.transform.parent = parent.transform;
            }
            obj.transform.localPosition = new Vector3(x, y);
            obj.SetActive(active);
            return obj;
        }

        /// <summary>
        /// Templates are built like scene objects, then passed to Engine.KeepOutOfScene; these are
        /// the objects assigned to the prefab fields below.
        /// </summary>
        static GameObject Prefab(string name, string tag = "Untagged")
        {
            GameObject prefab = Make(name, tag: tag);
            Engine.KeepOutOfScene(prefab);
            return prefab;
        }

        /// <summary>
        /// Adds a component of type T and returns it; nearly every component in both scenes is
        /// added through this helper.
        /// </summary>
        static T With<T>(GameObject obj) where T : Component, new() => obj.AddComponent<T>();

        /// <summary>
        /// Sizes are in world units. Zones, petals, colour blocks, the mega flower and the circle
        /// pieces are built as triggers, while players, spikes, the gem and the spike destroyer are
        /// built solid.
        /// </summary>
        static void Box(GameObject obj, float width, float height, bool trigger)
        {
            var box = With<Collider2D>(obj);
            box.size = new Vector2(width, height);
            box.isTrigger = trigger;
        }

        /// <summary>
        /// The colour goes on the renderer's material, which is the colour Session.Describe prints.
        /// </summary>
        static void Look(GameObject obj, Color color)
        {
            var renderer = With<SpriteRenderer>(obj);
            renderer.material.color = color;
        }

        /// <summary>
        /// Adds a body with its gravity scale set to zero; petals, the gem, the turning spikes, the
        /// spike destroyer and the circle block use it, while players get a plain body.
        /// </summary>
        static void Still(GameObject obj)
        {
            var body = With<Rigidbody2D>(obj);
            body.gravityScale = 0;
        }

        /// <summary>
        /// The source is returned so a caller can adjust it, as the players' flap sound gets pitch
        /// 1.4.
        /// </summary>
        static AudioSource Sound(GameObject obj, string clip)
        {
            var source = With<AudioSource>(obj);
            source.clip = Clip(clip);
            return source;
        }

        /// <summary>
        /// A clip here is an empty object that carries only its name.
        /// </summary>
        static AudioClip Clip(string name) => new AudioClip { name = name };

        /// <summary>
        /// Without a state the animator is added bare; only the store button, the gem doubler
        /// button and the instructions are given a parameter and state.
        /// </summary>
        static void Animated(GameObject obj, string parameter = null, string state = null)
        {
            var animator = With<Animator>(obj);
            if (state != null)
            {
                animator.AddState(parameter, 1, state);
            }
        }

        static void Label(GameObject obj, string text)
        {
            var label = With<Text>(obj);
            label.text = text;
        }

        /// <summary>
        /// UI objects default to the centre of the 1920x1080 screen, (960, 540). An empty string
        /// still adds a Text for scripts to write into, which Session.Screen skips while it stays
        /// empty, whereas null adds no Text at all.
        /// </summary>
        static GameObject Ui(string name, GameObject parent, bool active = true, string text = null, float x = 960, float y = 540)
        {
            GameObject obj = Make(name, x, y, parent, active: active);
            if (text != null)
            {
                Label(obj, text);
            }
            return obj;
        }

        /// <summary>
        /// Only the target and the method name are stored. Session.Click finds the button by that
        /// pair and invokes the method by reflection, so the name must exactly match a public
        /// method on the target's type.
        /// </summary>
        static GameObject Press(string name, GameObject parent, MonoBehaviour target, string method, string text = null, bool active = true)
        {
            GameObject obj = Ui(name, parent, active, text);
            var button = With<Button>(obj);
            button.target = target;
            button.method = method;
            return obj;
        }

        /// <summary>
        /// The counter's own Text is also the control's text field, and the counter carries a Gem
        /// sound.
        /// </summary>
        static GemMasterControl GemCounter(string name, GameObject parent)
        {
            GameObject counter = Ui(name, parent, text: "");
            var control = With<GemMasterControl>(counter);
            control.text = counter.GetComponent<Text>();
            Sound(counter, "Gem");
            return control;
        }

        /// <summary>
        /// Each explosion template gets a particle system and a sprite in the same colour, plus
        /// AutoDestroyParticles.
        /// </summary>
        static void Particles(GameObject obj, Color color)
        {
            var particles = With<ParticleSystem>(obj);
            particles.startColor = color;
            Look(obj, color);
            With<AutoDestroyParticles>(obj);
        }

        static GameObject Explosion(string name, Color color)
        {
            GameObject prefab = Prefab(name);
            Particles(prefab, color);
            return prefab;
        }

        // A ceiling and floor spike pair, 7.6 wide; its root and both rows carry the tag.
        static GameObject SpikeGroup(GameObject obj)
        {
            With<SpikeParent>(obj);
            // Rows sit at 5.7 and -4.2 relative to the root; with a root at y 1, as both level
            // groups have, they land at world y 6.7 and -3.2.
            foreach (var (row, y) in new[] { ("Ceiling", 5.7f), ("Floor", -4.2f) })
            {
                // Each row takes the root's tag through Make's tag argument.
                GameObject spikes = Make(row, 0, y, obj, obj.tag);
                Box(spikes, 7.6f, 1, false);
                Look(spikes, Grey);
            }
            return obj;
        }

        /// <summary>
        /// The build order follows what each script needs. Analytics and sounds come first, then
        /// the players, then the explosions and obstacle controller that the petal, block, zone and
        /// spike templates point at. The store follows, wired to the players, then the camera and
        /// the opening level, and the UI last, which is handed the analytics, master, store and
        /// camera script.
        /// </summary>
        static void BuildMain()
        {
            // This one analytics component is shared by the obstacle controller, the store,
            // ButtonMain, the end screen and the share script.
            var analytics = With<GoogleAnalyticsV4>(Make("GoogleAnalytics"));

            // Each sound controller gets its own AudioSource and one named clip for each field set
            // here.
            var sounds = With<SoundController>(Make("SoundController"));
            With<AudioSource>(sounds.gameObject);
            sounds.colorChangeClip = Clip("ColorChange");
            sounds.playerDieSound = Clip("PlayerDie");
            sounds.highPopClip = Clip("HighPop");
            sounds.characterBuy = Clip("CharacterBuy");
            sounds.treasureSound = Clip("Treasure");
            sounds.exitSound = Clip("Exit");
            sounds.pitchDownSound = Clip("PitchDown");
            var secondSounds = With<SecondSoundControl>(Make("SecondSoundControl"));
            With<AudioSource>(secondSounds.gameObject);
            secondSounds.endHighScoreSnd = Clip("EndHighScore");
            secondSounds.purchaseGemSnd = Clip("PurchaseGem");
            secondSounds.rewardVideoPop = Clip("RewardVideo");
            secondSounds.btnClick = Clip("ButtonClick");

            // One player per character; only the regular one is active at load.
            var players = Characters.ToDictionary(key => key, key =>
            {
                // Every character's player starts at (4, 1.5) with the Player tag; the dictionary
                // keyed by character name is what the store wiring reads below.
                GameObject obj = Make(Capital(key) + "Player", 4, 1.5f, tag: "Player", active: key == "regular");
                var player = With<Player>(obj);
                player.flapVelocity = new Vector3(0, 16, 0);
                player.maxSpeed = 9;
                With<Rigidbody2D>(obj);
                Box(obj, 0.8f, 0.8f, false);
                Animated(obj);
                Sound(obj, "Flap").pitch = 1.4f;
                Look(obj, Color.white);
                With<Eyes>(obj).playerDiedEyes = new Sprite { name = "DeadEyes" };
                return obj;
            });

            // This ExplosionMain is shared: petals and mega flowers receive it as explodeCtrl, and
            // the gem receives it as exploScript.
            var explosions = With<ExplosionMain>(Make("Explosions"));
            explosions.gemExplosion = Explosion("GemExplosion", GemBlue);
            explosions.petalExplosion = Explosion("PetalExplosion", Color.white);
            // Only the petal explosion also carries PetalParticles.
            With<PetalParticles>(explosions.petalExplosion);
            explosions.colorExplosion = Explosion("ColorExplosion", Magenta);

            var obstacles = With<ObstacleMasterController>(Make("ObstacleMasterController"));
            obstacles.googleAnalytics = analytics;
            var master = With<MasterController>(Make("MasterController", 0, 4));
            Sound(master.gameObject, "PetalTouch");

            // Prefabs of what the scripts instantiate.
            GameObject Petal<T>(string colour, Color color, string glowField) where T : MonoBehaviour, new()
            {
                // Each petal is a Petal-tagged trigger with an inactive Glow child in its own
                // colour. Its obsCtrl, explodeCtrl and glow fields are set by name through
                // reflection, because T is known here only as a MonoBehaviour. A field name that
                // does not exist makes GetField return null, and the build then throws.
                GameObject petal = Prefab(colour + "Petal", "Petal");
                Animated(petal);
                Still(petal);
                Box(petal, 0.9f, 0.9f, true);
                Look(petal, color);
                GameObject glow = Make("Glow", 0, 0, petal, active: false);
                Look(glow, color);
                var script = With<T>(petal);
                typeof(T).GetField("obsCtrl").SetValue(script, obstacles);
                typeof(T).GetField("explodeCtrl").SetValue(script, explosions);
                typeof(T).GetField(glowField).SetValue(script, glow);
                return petal;
            }
            // The glow field is named after each petal's colour, except that the yellow petal's
            // field is glowingMagenta.
            obstacles.bluePetalPrefab = Petal<BluePetal>("Blue", Teal, "glowingBlue");
            obstacles.greenPetalPrefab = Petal<GreenPetal>("Green", Green, "glowingGreen");
            obstacles.redPetalPrefab = Petal<RedPetal>("Red", Red, "glowingRed");
            obstacles.yellowPetalPrefab = Petal<YellowPetal>("Yellow", Magenta, "glowingMagenta");

            // The colour line: four colour blocks, 5 high each, stacked below its root.
            GameObject ColorLine(GameObject line)
            {
                // Blocks are 0.5 wide and 5 tall, centred at y 2.5, -2.5, -7.5 and -12.5 under the
                // root, so together they cover y 5 down to -15 without gaps. At the first line's y
                // of 4, that becomes world y 9 to -11, past both spike rows.
                void Block<T>(string name, float y, Color color) where T : MonoBehaviour, new()
                {
                    GameObject block = Make(name, 0, y, line, "MainColor");
                    Box(block, 0.5f, 5, true);
                    Look(block, color);
                    // obstacleCtrl is set by name for the same reason as the petal fields.
                    typeof(T).GetField("obstacleCtrl").SetValue(With<T>(block), obstacles);
                }
                Block<RedBlock>("RedBlock", 2.5f, Red);
                Block<BlueBlock>("BlueBlock", -2.5f, Teal);
                Block<GreenBlock>("GreenBlock", -7.5f, Green);
                Block<YellowBlock>("YellowBlock", -12.5f, Magenta);
                return line;
            }
            // The same template goes to both the obstacle and master controllers.
            obstacles.mainColorLine = master.mainColorLine = ColorLine(Prefab("ColorLine"));

            GameObject SpawnZone(GameObject zone)
            {
                // A spawn zone is a 0.5 by 14 trigger whose script holds the obstacle controller.
                Box(zone, 0.5f, 14, true);
                With<ZoneColliderScript>(zone).obstacleCtrl = obstacles;
                return zone;
            }
            obstacles.spawnZone = SpawnZone(Prefab("SpawnZone"));

            // The petal zone template has the same 0.5 by 14 trigger and its own PetalZone tag.
            obstacles.petalZone = Prefab("PetalZone", "PetalZone");
            Box(obstacles.petalZone, 0.5f, 14, true);
            With<Petal_Group_Zone>(obstacles.petalZone).obstacleCtrl = obstacles;

            GameObject CircleSpikes<TTurn>(string name, string tag) where TTurn : MonoBehaviour, new()
            {
                // Each circle-spike template has a MegaFlower trigger at its centre and a
                // TurningSpikes child that carries TTurn: ClockWiseSpike for the top template and
                // CounterClockWiseSpike for the bottom one.
                GameObject root = Prefab(name, tag);
                GameObject flower = Make("MegaFlower", 0, 0, root);
                var mega = With<MegaFlower>(flower);
                (mega.obsCtrl, mega.explodeCtrl) = (obstacles, explosions);
                Animated(flower);
                Box(flower, 1, 1, true);
                Look(flower, Color.white);
                GameObject turning = Make("TurningSpikes", 0, 0, root);
                With<TTurn>(turning);
                Still(turning);
                Animated(turning);
                for (int i = 0; i < 6; i++)
                {
                    // The six spikes sit 60 degrees apart on a circle of radius 1.6; i = 1 gives
                    // angle pi/3 and local position (0.8, 1.386). Each spike takes the template's
                    // tag, Spikes or BotSpike.
                    double angle = i * System.Math.PI / 3;
                    GameObject spike = Make("Spike", 1.6f * (float)System.Math.Cos(angle), 1.6f * (float)System.Math.Sin(angle), turning, tag);
                    Box(spike, 0.6f, 0.6f, false);
                    Look(spike, Grey);
                }
                return root;
            }
            obstacles.circleSpikesTop = CircleSpikes<ClockWiseSpike>("CircleSpikesTop", "Spikes");
            obstacles.circleSpikesBot = CircleSpikes<CounterClockWiseSpike>("CircleSpikesBot", "BotSpike");

            obstacles.circleSpike = Prefab("CircleSpike", "Spikes");
            Box(obstacles.circleSpike, 0.8f, 0.8f, false);
            Look(obstacles.circleSpike, Grey);

            // PointsText carries a TextMesh, GemTextMesh and HighScoreLineText; the gem receives
            // both the template and its GemTextMesh.
            GameObject points = Prefab("PointsText");
            With<TextMesh>(points);
            With<GemTextMesh>(points);
            Look(points, Color.white);
            With<HighScoreLineText>(points);
            obstacles.gem = Prefab("Gem", "Gem");
            var gem = With<Gem>(obstacles.gem);
            (gem.exploScript, gem.gemTextScript, gem.pointsTextMesh) = (explosions, points.GetComponent<GemTextMesh>(), points);
            Box(obstacles.gem, 0.6f, 0.6f, false);
            Still(obstacles.gem);
            Look(obstacles.gem, GemBlue);

            // These templates are tagged with their own names and built the same way as the two
            // groups placed in the level below.
            master.spikeCeilFloorGroupOne = SpikeGroup(Prefab("SpikeGroupOne", "SpikeGroupOne"));
            master.spikeCeilFloorGroupTwo = SpikeGroup(Prefab("SpikeGroupTwo", "SpikeGroupTwo"));

            GameObject StoreParticles(string name, Color color)
            {
                GameObject prefab = Explosion(name, color);
                With<StoreParticles>(prefab);
                return prefab;
            }

            var store = With<StoreMasterController>(Make("StoreMasterController"));
            Sound(store.gameObject, "NotEnoughGems");
            store.googleAnalytics = analytics;
            store.redStoreParticleExplosion = StoreParticles("RedStoreParticles", Red);
            store.blueStoreParticleExplosion = StoreParticles("BlueStoreParticles", Teal);
            foreach (string key in Characters)
            {
                // Each player is written into the store field named key + PlayerObj, e.g.
                // polarBear into polarBearPlayerObj, so Characters and those field names must stay
                // in step.
                typeof(StoreMasterController).GetField(key + "PlayerObj").SetValue(store, players[key]);
            }

            With<GooglePlayMasterController>(Make("GooglePlayMasterController"));

            GameObject cameraObj = Make("MainCamera", tag: "MainCamera");
            // The camera is placed before its child is made, so the SpikeDestroyer's local x of
            // -10 puts it at world x -3.5. It is a solid 1 by 100 box that follows the camera.
            cameraObj.transform.position = new Vector3(6.5f, 1.75f, -10);
            With<Camera>(cameraObj);
            var cameraScript = With<CameraBehavior>(cameraObj);
            With<CamShake>(cameraObj);
            GameObject destroyer = Make("SpikeDestroyer", -10, 0, cameraObj, "SpikeDestroyer");
            Box(destroyer, 1, 100, false);
            Still(destroyer);

            GameObject background = Make("Background", tag: "TestBGCam");
            // The background shares the camera's x and y but sits at z 10, on the far side of the
            // scene from the camera at z -10.
            background.transform.position = new Vector3(6.5f, 1.75f, 10);
            With<BackgroundFollowCamera>(background);
            Look(background, new Color32(40, 40, 60, 255));

            // The level at load: the first spike groups, a colour line and a spawn zone after it.
            SpikeGroup(Make("SpikeGroupOne", -0.45f, 1, tag: "SpikeGroupOne"));
            // Each group is 7.6 wide, so -0.45 + 7.6 = 7.15 puts the second group edge to edge
            // with the first.
            SpikeGroup(Make("SpikeGroupTwo", 7.15f, 1, tag: "SpikeGroupTwo"));
            ColorLine(Make("ColorLine", 9, 4));
            // This zone sits 2 past the colour line at x 9; it is 14 tall and centred at 1.75, so
            // it spans y -5.25 to 8.75.
            GameObject firstZone = Make("CircleSpikesZone", 11, 1.75f);
            Box(firstZone, 0.5f, 14, true);
            With<CircleSpikesZone>(firstZone).obstacleCtrl = obstacles;

            // Scene pieces that nothing references, placed behind the player.
            var vertical = With<VerticalPetals>(Make("VerticalPetals"));
            (vertical.bluePetalPrefab, vertical.greenPetalPrefab, vertical.redPetalPrefab, vertical.yellowPetalPrefab) =
                (obstacles.bluePetalPrefab, obstacles.greenPetalPrefab, obstacles.redPetalPrefab, obstacles.yellowPetalPrefab);
            GameObject wallSpikes = Prefab("WallSpikes");
            With<SpikeGroup>(wallSpikes);
            Box(wallSpikes, 1, 1, false);
            Look(wallSpikes, Grey);
            // WallSpikes is a template held only by SpikeController.
            With<SpikeController>(Make("SpikeController", 0, -3.6f)).spikesGroup = wallSpikes;
            GameObject circleBlock = Make("MainCircleBlock", 2, 0);
            With<MainCircleBlock>(circleBlock);
            Still(circleBlock);
            Box(circleBlock, 1, 1, true);
            Look(circleBlock, Color.white);
            GameObject blueCircle = Make("BlueCircle", 1, 5.5f);
            With<BlueCircle>(blueCircle);
            Box(blueCircle, 1, 1, true);
            Look(blueCircle, new Color32(28, 133, 255, 255));

            // The UI comes last because it wires the master, store and camera script made above.
            BuildUi(analytics, master, store, cameraScript);
        }

        static void BuildUi(GoogleAnalyticsV4 analytics, MasterController master, StoreMasterController store, CameraBehavior cameraScript)
        {
            // At load, ButtonMain, MainMenu, CharacterGroup, ScoreText, GemCounter and Share are
            // the only canvas children that start active. As a result the first snapshot lists
            // PlayButton, SettingsButton, LeaderboardButton and ShareButton under MainMenu.
            GameObject canvas = Make("Canvas");
            var buttons = With<ButtonMain>(Ui("ButtonMain", canvas));
            Sound(buttons.gameObject, "Click");
            buttons.googleAnalytics = analytics;
            // ButtonMain is made first because the store, the tutorial zone, the settings back
            // button and the end screen buttons all point at it.
            store.btnScript = buttons;
            store.mainCamScript = cameraScript;

            // Chained assignments hand one object to several scripts; MainMenu, for instance, goes
            // to both ButtonMain and the store.
            GameObject mainMenu = buttons.mainMenu = store.mainMenu = Ui("MainMenu", canvas);
            buttons.title = master.titleObj = Ui("Title", mainMenu);
            With<Image>(buttons.title);
            buttons.playBtn = Press("PlayButton", mainMenu, buttons, "startGame", "PLAY");
            buttons.settingsBtn = Press("SettingsButton", mainMenu, buttons, "settingsActivate");
            buttons.leaderBtn = Press("LeaderboardButton", mainMenu, buttons, "showLeaderboard");
            buttons.characterGroup = Ui("CharacterGroup", canvas);

            // The store and gem doubler buttons start inactive, each with an animator state.
            GameObject storeBtn = buttons.storeBtn = store.storeBtn = Press("StoreButton", canvas, store, "storeActivate", active: false);
            With<StoreBtn>(storeBtn);
            Animated(storeBtn, "Animstate", "StoreAwayStationary");
            GameObject doublerBtn = buttons.gemDoublerBtn = store.gemDoublerBtn = Press("GemDoublerButton", canvas, store, "BuyGemDoubler", active: false);
            var doubler = With<GemDoublerButton>(doublerBtn);
            Animated(doublerBtn, "Animstate", "GemDoublerAwayStationary");
            With<Image>(doublerBtn);
            // Of the doubler's three children, the NoAdText label shows at first, while the gem
            // icon and the 2x text start inactive.
            doubler.noAdText = Ui("NoAdText", doublerBtn, text: "GEM DOUBLER");
            doubler.gem = Ui("GemIcon", doublerBtn, false);
            With<Image>(doubler.gem);
            doubler.twoTimes = Ui("TwoTimes", doublerBtn, false, "2x");

            // HighScore, ScoreText and HighScoreCorner are each shared between ButtonMain and
            // MasterController; ScoreText is also the store's regularMiddleScore.
            GameObject highScore = buttons.highScoreObj = master.highScoreObj = Ui("HighScore", canvas, false, "");
            var highScoreScript = With<HighScore>(highScore);
            Animated(highScore);
            GameObject scoreText = buttons.scoreText = master.scoreObj = store.regularMiddleScore = Ui("ScoreText", canvas, text: "");
            With<Score>(scoreText).highscoreObj = highScore;
            GameObject corner = buttons.highScoreCorner = master.highScorecorner = Ui("HighScoreCorner", canvas, false, "");
            With<HighScoreCorner>(corner).highScoreScript = highScoreScript;

            // This canvas counter is separate from the store's counter, which BuildStore makes
            // inside the store banner.
            GameObject gemCounter = store.originalGemCounter = GemCounter("GemCounter", canvas).gameObject;

            GameObject instructions = buttons.instructionsScreen = store.tutorialObj = store.tutorialScreen = Ui("Instructions", canvas, false, "TAP TO FLY - TOUCH ONLY YOUR COLOUR");
            With<Instructions>(instructions);
            Animated(instructions, "Anim", "InstructionsComplete");
            var stationary = With<CharacterStationary>(instructions);
            var changing = With<ChangingColorsTut>(instructions);
            foreach (string key in Characters)
            {
                // Each character gets an inactive tutorial figure under Instructions at (4, 1.5).
                // The same figure is set into the matching field of both CharacterStationary and
                // ChangingColorsTut.
                GameObject tutorialCharacter = Make("Tutorial" + Capital(key), 4, 1.5f, instructions, "TutorialStationary", false);
                Look(tutorialCharacter, Color.white);
                typeof(CharacterStationary).GetField(key + "PlayerObj").SetValue(stationary, tutorialCharacter);
                typeof(ChangingColorsTut).GetField(key + "PlayerObj").SetValue(changing, tutorialCharacter);
            }
            GameObject tutorialPetal = Make("TutorialPetal", 6, 1.5f, instructions);
            With<PetalChangingColorTut>(tutorialPetal);
            Look(tutorialPetal, Color.white);
            buttons.tutCollisionZone = store.tutorialHitZone = Press("TutorialZone", canvas, buttons, "Clickedtutorial", active: false);
            store.storeTutorial = Ui("StoreTutorial", canvas, false, "NEW: SPEND YOUR GEMS IN THE STORE!");

            GameObject settings = buttons.settingsGroup = Ui("Settings", canvas, false);
            // Volume and log-in buttons are pressed with a null target first, then retargeted once
            // their script has been added to the button's own object.
            GameObject volume = Press("VolumeButton", settings, null, "volumeControl");
            volume.GetComponent<Button>().target = With<VolumeButton>(volume);
            Animated(volume);
            Sound(volume, "Click");
            GameObject logInOut = Press("LogInOutButton", settings, null, "LogInOutBtn");
            var logIn = With<LogInOut>(logInOut);
            logInOut.GetComponent<Button>().target = logIn;
            With<Image>(logInOut);
            (logIn.LogIn, logIn.LogOut) = (new Sprite { name = "LogIn" }, new Sprite { name = "LogOut" });
            Press("SettingsBack", settings, buttons, "settingsDeActivate");

            // BuildStore must run before the confirmation box, which copies store.gemCounter, and
            // that field is set only inside BuildStore.
            BuildStore(canvas, store);

            GameObject confirmation = store.confirmationBox = Ui("ConfirmationBox", canvas, false);
            var confirm = With<ConfirmationMasterController>(confirmation);
            (confirm.storeCtrl, confirm.confirmationBoxObj, confirm.gemCounter) = (store, confirmation, store.gemCounter);
            GameObject price = Ui("Price", confirmation, text: "");
            store.confirmTextScript = With<ConfirmText>(price);
            // ConfirmText writes into the Price label's Text.
            store.confirmTextScript.text = price.GetComponent<Text>();
            Press("Yes", confirmation, confirm, "Confirmation", "BUY");
            Press("No", confirmation, confirm, "Rejection", "NO");

            GameObject doublerConfirm = store.gemdoublerConfirmation = Ui("GemDoublerConfirmation", canvas, false, "DOUBLE EVERY GEM YOU COLLECT");
            var purchase = With<PurchaseScript>(doublerConfirm);
            (purchase.purchaseGemDoubleConfirm, purchase.gemDoublerText, purchase.gemPos) = (doublerConfirm, doubler.twoTimes, doubler.gem);
            // The blue store particles were set on the store in BuildMain, so they already exist
            // here.
            purchase.explosionGroup = store.blueStoreParticleExplosion;
            Press("BuyDoubler", doublerConfirm, purchase, "ActivateGemDoubler", "BUY");
            Press("RestorePurchases", doublerConfirm, purchase, "RestorePurchases", "RESTORE");
            Press("CancelDoubler", doublerConfirm, store, "DeactivateGemDoublerConfirmation", "NO");

            // The end screen is shared by ButtonMain, MasterController and the store's
            // loseScreenMenu.
            GameObject endScreen = buttons.endScreenGroup = master.endScreen = store.loseScreenMenu = Ui("EndScreen", canvas, false);
            var end = With<EndScreenController>(endScreen);
            end.googleAnalytics = analytics;
            Press("Replay", endScreen, buttons, "playAgain", "REPLAY");
            Press("Home", endScreen, buttons, "replayLvl");
            Press("EndStore", endScreen, store, "EndScreenStoreEnter");
            Press("EndSettings", endScreen, buttons, "endScreenSettingsActivate");
            Press("EndLeaderboard", endScreen, buttons, "showLeaderboard");
            Press("EndAchievements", endScreen, buttons, "showAchievements");
            end.freeGift_Line = Press("FreeGiftLine", endScreen, end, "freeGiftActivate", "FREE GIFT!", false);
            end.rateUsLine = Press("RateUsLine", endScreen, end, "rateUs", "ENJOYING THE GAME? RATE US!", false);
            end.watchAdLine = Ui("WatchAdLine", endScreen, false, "WATCH A VIDEO FOR GEMS");
            end.timeRemainingLine = Ui("TimeRemainingLine", endScreen, false, "");
            With<TimeRemainingScript>(end.timeRemainingLine);
            (end.firstPos, end.secondPos, end.thirdPos, end.fourthPos, end.fifthPos, end.sixthPos) = (Ui("Slot1", endScreen, y: 500),
                Ui("Slot2", endScreen, y: 420), Ui("Slot3", endScreen, y: 340), Ui("Slot4", endScreen, y: 460), Ui("Slot5", endScreen, y: 380), Ui("Slot6", endScreen, y: 420));
            // The high score explosion is a separate template from the ones in ExplosionMain.
            end.highScoreBoxExplosionOne = Explosion("HighScoreExplosion", new Color32(255, 215, 0, 255));

            GameObject gift = end.freeGiftAnimation = Ui("FreeGift", canvas, false, "YOUR FREE GIFT");
            With<FreeGiftText>(Ui("GiftAmount", gift, text: ""));
            With<NextRewardText>(Ui("NextReward", gift, text: ""));
            Press("Collect", gift, end, "collectGift", "COLLECT");

            GameObject highScoreBox = end.highScoreBox = Ui("HighScoreBox", canvas, false, "NEW TOP SCORE!");
            With<HighScoreBoxText>(Ui("HighScoreBoxText", highScoreBox, text: ""));
            Press("CloseHighScoreBox", highScoreBox, end, "exitHighScoreBox", "OK");

            // Share comes last because SecondShare needs the gem counter and the high score box.
            // Its button goes into the main menu, and a second one goes onto the end screen.
            var share = With<SecondShare>(Ui("Share", canvas));
            (share.gemCounter, share.highscoreBoxObj, share.googleAnalytics) = (gemCounter, highScoreBox, analytics);
            buttons.shareBtn = Press("ShareButton", mainMenu, share, "ShareScreenshotWithText");
            Press("EndShare", endScreen, share, "ShareScreenshotWithText", "SHARE");
        }

        // The store: a slot per character with its green selection square, its select button and,
        // for all but the regular one, a price box.
        static void BuildStore(GameObject canvas, StoreMasterController store)
        {
            // The store starts hidden, with its back and gem page buttons inside it.
            GameObject menu = store.storeMenu = Ui("Store", canvas, false);
            Press("StoreBack", menu, store, "StoreDeactivate");
            Press("GemPageButton", menu, store, "GemPageActivate");
            GameObject current = Ui("CurrentCharacter", menu);
            With<StationaryIndvChars>(current);
            Look(current, Color.white);
            GameObject rainbow = Ui("ChameleonPreview", menu);
            With<ChangingColorsIndvChars>(rainbow);
            Look(rainbow, Color.white);
            for (int i = 0; i < Characters.Length; i++)
            {
                string key = Characters[i], name = Capital(key);
                // Squares fill a grid six wide from pixel (200, 900), spaced 300 across and 200
                // down; i = 7 (owl) gives column 1, row 1, so (500, 700). The 23 characters take
                // four rows, the last holding five. Only the regular square starts active, and the
                // select and price buttons keep Ui's default centre.
                GameObject square = Make(name + "Square", 200 + 300 * (i % 6), 900 - 200 * (i / 6), menu, "GreenSelection", key == "regular");
                With<Image>(square).color = new Color32(64, 158, 45, 255);
                typeof(StoreMasterController).GetField(key + "GreenSelection").SetValue(store, square);
                // Method names come from the capitalised key, so owl presses selectOwl and boxOwl
                // on the store, and the box object is also stored in owlBox.
                Press("Select" + name, menu, store, "select" + name);
                if (key != "regular")
                {
                    GameObject box = Press(name + "Box", menu, store, "box" + name);
                    typeof(StoreMasterController).GetField(key + "Box").SetValue(store, box);
                }
            }

            GameObject banner = store.storeTopBanner = Ui("StoreTopBanner", canvas, false);
            // This counter is the one the confirmation box copies from the store.
            store.gemCounter = GemCounter("StoreGemCounter", banner);
            store.storeTopText = Ui("StoreTopText", canvas, false, "STORE");

            // The not-enough-gems box and the gem page both start hidden, and GetGems opens the
            // same gem page as the store's GemPageButton.
            GameObject notEnough = store.purchaseGemsBox = Ui("PurchaseGemsBox", canvas, false, "NOT ENOUGH GEMS");
            Press("GetGems", notEnough, store, "GemPageActivate", "GET GEMS");
            Press("CloseGemsBox", notEnough, store, "ClosePurchaseGemBox", "X");
            GameObject gemPage = store.gemPageGroup = Ui("GemPage", canvas, false, "GEM PACKS");
            Press("GemPageBack", gemPage, store, "GemPageDeActivate", "BACK");
        }
    }
}
