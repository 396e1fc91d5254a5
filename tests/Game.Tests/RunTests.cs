/*
 * Drives whole runs of the game through typed input lines and checks the scene objects, static
 * fields, PlayerPrefs and log that result. Each test starts from the fresh session GameTest
 * builds, so statics such as Score.score, the MasterController flags and GemMasterControl.gemCount
 * begin at their start-up values and can be set directly to skip play. Most tests first pass the
 * splash with StartRun or "wait 3", then advance game time in small waits, move the player with
 * Fly or Touch, or place prefabs by hand, and read the outcome. Colours are compared as Color32 so
 * the expected bytes must match exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The run itself.</summary>
    public class RunTests : GameTest
    {
        /// <summary>
        /// Blue is the colour the player takes from the first colour block, and Grey the colour it
        /// turns on death, as the tests below assert.
        /// </summary>
        static readonly Color32 Blue = new Color32(43, 196, 237, 255);
        static readonly Color32 Grey = new Color32(174, 174, 174, 255);

        [Fact]
        public void SplashLoadsMainAfterTwoSeconds()
        {
            // The splash is still active at 1.9 s, and the scene at build index 1 with its
            // MasterController is active by 2.1 s, so the switch falls between the two.
            Run("wait 1.9");
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Run("wait 0.2");
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Assert.NotNull(Find<MasterController>());
        }

        [Fact]
        public void TutorialTapStartsTheRun()
        {
            // Before the tutorial tap the main menu is hidden, the instructions show and the
            // player has zero forward speed, so it holds still.
            Run("wait 3", "click ButtonMain.startGame");
            var buttons = Find<ButtonMain>();
            Assert.False(buttons.mainMenu.activeSelf);
            Assert.True(buttons.instructionsScreen.activeSelf);
            Assert.Equal(0f, PlayerObject.GetComponent<Player>().forwardSpeed);

            // The tap sets the press and start flags, a forward speed of 3.2 and a gravity scale
            // of 1.8; the extra 0.2 s lets the first flap carry the player above 1.5, and the
            // store and doubler buttons stay hidden during play.
            Run("click ButtonMain.Clickedtutorial", "wait 0.2");
            Assert.True(Player.canPress && MasterController.gameStartActivation);
            Assert.Equal(3.2f, PlayerObject.GetComponent<Player>().forwardSpeed);
            Assert.Equal(1.8f, PlayerObject.GetComponent<Rigidbody2D>().gravityScale);
            Assert.True(PlayerObject.transform.position.y > 1.5f, "the free flap lifts the player");
            Assert.False(buttons.instructionsScreen.activeSelf);
            Assert.False(buttons.storeBtn.activeSelf);
            Assert.False(buttons.gemDoublerBtn.activeSelf);
        }

        [Fact]
        public void TapFlapsTiltsAndRaisesThePitch()
        {
            StartRun();
            // By 0.6 s after the tutorial tap the first flap's rise is spent, so 0.1 s more with
            // no input must lower the player.
            Run("wait 0.6");
            Transform player = PlayerObject.transform;
            var sound = PlayerObject.GetComponent<AudioSource>();
            float fallingFrom = player.position.y;
            Run("wait 0.1");
            Assert.True(player.position.y < fallingFrom, "with no tap it falls");

            float before = player.position.y, tilt = player.rotation.eulerAngles.z;
            // Right after a tap the pitch reads 1.475 and is back to 1.4 after 0.3 s, while the z
            // angle drops by 25 to 26 degrees over the same time.
            Run("tap");
            Assert.Equal(1.475f, sound.pitch, 3);
            Run("wait 0.3");
            Assert.True(player.position.y > before, "the flap lifts it");
            Assert.InRange(tilt - player.rotation.eulerAngles.z, 25f, 26f);
            Assert.Equal(1.4f, sound.pitch);

            Camera camera = Camera.main;
            // The camera stays 2.5 units ahead of the player, to one decimal, and the object
            // tagged TestBGCam shares the camera's x.
            Assert.Equal(2.5f, camera.transform.position.x - player.position.x, 1);
            Assert.Equal(camera.transform.position.x, GameObject.FindGameObjectWithTag("TestBGCam").transform.position.x);
            // Setting the score straight to 3 and one short wait are enough for the forward speed
            // to rise from 3.2 to 3.45.
            Score.score = 3;
            Run("wait 0.05");
            Assert.Equal(3.45f, PlayerObject.GetComponent<Player>().forwardSpeed);
        }

        [Fact]
        public void ColourBlockGivesItsColourAndAPoint()
        {
            StartRun();
            // Fly keeps tapping whenever the player is below 1.5, for 1.8 s, which carries it
            // through the first colour block: one point, only the blue flag on, the player blue
            // and the score text "1".
            Fly(1.8f);
            Assert.Equal(1f, Score.score);
            Assert.True(MasterController.BlueOn);
            Assert.False(MasterController.RedOn || MasterController.GreenOn || MasterController.YellowOn);
            Assert.Equal(Blue, ColorOf(PlayerObject));
            Assert.Equal("1", Named("ScoreText").GetComponent<Text>().text);
        }

        [Fact]
        public void SpawnZonesPlaceTheNextObstacleAndSpikeGroupsMoveAhead()
        {
            StartRun();
            Run("wait 0.1");
            // After 0.1 s the scene's own SpikeGroupOne is gone and its clones stand at x 13.9 and
            // 21.5.
            Assert.Null(Named("SpikeGroupOne"));
            Assert.Equal(13.9f, Named("SpikeGroupOne(Clone)").transform.position.x, 3);
            Assert.Equal(21.5f, Named("SpikeGroupTwo(Clone)").transform.position.x, 3);

            Fly(2.4f);
            Assert.NotNull(Named("CircleSpikesZone"));
            // After 2.4 s of flight there is one petal zone at x 19.5 and the petals sit in two
            // close pairs, the same layout SpawnObstacleChoosesThePatternByScore gets at score 1.
            Assert.Equal(19.5f, GameObject.FindGameObjectsWithTag("PetalZone").Single().transform.position.x, 3);
            float[] heights = All("").Where(o => o.name.Contains("Petal(Clone)")).Select(o => o.transform.position.y).OrderBy(y => y).ToArray();
            Assert.Equal(new[] { -1.38f, -1.37f, 4.61f, 4.62f }, heights);

            // With no taps left the player dies, and the logged analytics line must match the
            // expected text exactly.
            WaitForDeath();
            Run("wait 0.1");
            Assert.Contains("[Analytics] event PlayerDied / Beginning Tutorial / Died / 1", Log);
        }

        [Fact]
        public void PetalOfTheOwnColourScoresAndPlacesTheNextObstacle()
        {
            StartRun();
            Fly(2.4f);
            // Touching the blue petal while blue raises the score from 1 to 2; the petal compares
            // equal to null because Unity reports destroyed objects that way.
            GameObject own = All("BluePetal(Clone)").Single();
            Touch(own);
            Assert.Equal(2f, Score.score);
            Assert.True(own == null);
            Assert.NotEmpty(All("PetalExplosion(Clone)"));
            // The next obstacle is one column of four petals at y -1.75, 0.5, 2.75 and 5, sharing
            // a single x, the score-2 layout.
            var column = All("").Where(o => o.name.EndsWith("Petal(Clone)") && new[] { -1.75f, 0.5f, 2.75f, 5f }.Contains(o.transform.position.y));
            Assert.Single(column.Select(o => o.transform.position.x).Distinct());
            Assert.Equal(4, column.Count());

            // A circleSpikesBot placed 3 units ahead yields a MegaFlower within 0.05 s in the
            // player's own blue, and touching it scores the third point.
            GameObject flower = Object.Instantiate(Find<ObstacleMasterController>().circleSpikesBot, new Vector3(PlayerObject.transform.position.x + 3, 1.5f), Quaternion.identity);
            Run("wait 0.05");
            GameObject mega = All("MegaFlower").Last();
            Assert.Equal(Blue, ColorOf(mega));
            Touch(mega);
            Assert.Equal(3f, Score.score);

            // Touching a petal of another colour, red here, kills the player.
            Touch(All("RedPetal(Clone)").First());
            Assert.True(MasterController.playerDied);
        }

        [Fact]
        public void DeathTurnsThePlayerGreyAndOpensTheEndScreen()
        {
            StartRun();
            float died = WaitForDeath();
            Run("wait 0.1");
            // TakeSounds drains the recorded sound names, so the PlayerDie entry must have been
            // recorded since the session began.
            Assert.Equal(Grey, ColorOf(PlayerObject));
            Assert.Equal("DeadEyes", PlayerObject.GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(Find<CamShake>().shakeDuration > 0);
            Assert.Contains("PlayerDie", Engine.TakeSounds());
            GameObject endScreen = Find<MasterController>().endScreen;

            // The wait is measured from the death time, so the two checks land at 1.45 s and 1.55
            // s after death however late WaitForDeath saw it; for example a death at 4.00 seen at
            // 4.10 gives a wait of 1.35 s, and the end screen must open between those checks.
            Run("wait " + (died + 1.45f - Time.time));
            Assert.False(endScreen.activeSelf);
            Run("wait 0.1");
            Assert.True(endScreen.activeSelf);

            // From 2.1 s after death the camera x holds within 0.1 for 0.5 s while the player
            // moves on by more than a unit, and the SpikeGroupOne count stays the same over 5 s.
            Run("wait " + (died + 2.1f - Time.time));
            float cameraX = Camera.main.transform.position.x, playerX = PlayerObject.transform.position.x;
            Run("wait 0.5");
            Assert.Equal(cameraX, Camera.main.transform.position.x, 1);
            Assert.True(PlayerObject.transform.position.x > playerX + 1, "the camera no longer follows");
            int groups = GameObject.FindGameObjectsWithTag("SpikeGroupOne").Length;
            Run("wait 5");
            Assert.Equal(groups, GameObject.FindGameObjectsWithTag("SpikeGroupOne").Length);
        }

        [Fact]
        public void NewRecordIsSavedShownAndOpensTheHighScoreBox()
        {
            StartRun();
            // With no saved record, a score of 25 is a new record: by 1.6 s after death it is
            // saved, shown as " NEW TOP: 25" with its leading space, and the high score box
            // appears.
            Score.score = 25;
            WaitForDeath();
            Run("wait 1.6");
            Assert.Equal(25f, PlayerPrefs.GetFloat("HighScore"));
            Assert.Equal(" NEW TOP: 25", Named("HighScore").GetComponent<Text>().text);
            Assert.NotNull(Named("HighScoreBox"));
            Assert.Equal("25", Named("HighScoreBoxText").GetComponent<Text>().text);
            // By 3.0 s after death the explosion and the EndHighScore sound have come, and
            // exitHighScoreBox removes the box.
            Run("wait 1.4");
            Assert.NotEmpty(All("HighScoreExplosion(Clone)"));
            Assert.Contains("EndHighScore", Engine.TakeSounds());

            Run("click EndScreenController.exitHighScoreBox");
            Assert.Null(Named("HighScoreBox"));
        }

        [Fact]
        public void RecordIsSavedOnlyWhenBeatenAndOnlyOnce()
        {
            // The record of 4 is saved before the run starts and the corner shows "Top:4"; a run
            // of 3 shows "TOP\n4" and leaves the saved 4 alone.
            PlayerPrefs.SetFloat("HighScore", 4);
            StartRun();
            Assert.Equal("Top:4", Named("HighScoreCorner").GetComponent<Text>().text);
            Score.score = 3;
            WaitForDeath();
            Run("wait 1.6");
            Assert.Equal("TOP\n4", Named("HighScore").GetComponent<Text>().text);
            Assert.Equal(4f, PlayerPrefs.GetFloat("HighScore"));

            // On the replay a score of 6 beats 4 and is saved; raising the score to 9 after that
            // save and waiting leaves 6, so one death saves once.
            Run("click ButtonMain.playAgain", "wait 1", "click ButtonMain.Clickedtutorial");
            Score.score = 6;
            WaitForDeath();
            Run("wait 1.6");
            Assert.Equal(6f, PlayerPrefs.GetFloat("HighScore"));
            Score.score = 9;
            Run("wait 0.5");
            Assert.Equal(6f, PlayerPrefs.GetFloat("HighScore"));
        }

        [Fact]
        public void GemAtScoreThreePaysCountsUpAndIsSaved()
        {
            StartRun();
            float x = PlayerObject.transform.position.x;
            // Reaching score 3 puts a gem 11.2 units ahead of where the player stood.
            Score.score = 3;
            Run("wait 0.02");
            GameObject gem = GameObject.FindGameObjectWithTag("Gem");
            Assert.Equal(x + 11.2f, gem.transform.position.x, 1);

            // Collecting it at score 3 pays 1, pops a "+1" text and an explosion, and the counter
            // reads "1" after 0.5 s; after Restart the saved GemNumber holds that 1.
            Touch(gem);
            Assert.True(gem == null);
            Assert.Equal(1f, GemMasterControl.gemCount);
            Assert.Equal("+1", All("PointsText(Clone)").Single().GetComponent<TextMesh>().text);
            Assert.NotEmpty(All("GemExplosion(Clone)"));
            Run("wait 0.5");
            Assert.Equal("1", Named("GemCounter").GetComponent<Text>().text);

            Restart();
            Assert.Equal(1f, PlayerPrefs.GetFloat("GemNumber"));
        }

        [Fact]
        public void ColourGatesLockForSevenTenthsOfASecondAndIgnoreTheRepeatedColour()
        {
            Run("wait 3");
            GameObject line = null;
            void Pass(float blockHeight)
            {
                if (line != null)
                {
                    line.transform.position += new Vector3(100, 0);
                }
                line = Object.Instantiate(Find<MasterController>().mainColorLine, PlayerObject.transform.position - new Vector3(0, blockHeight), Quaternion.identity);
                Run("wait 0.05");
            }
            // The first pass gives blue and a point; the second, within 0.7 s, changes nothing;
            // after 0.7 s blue again scores nothing, and red then scores the second point and
            // turns blue off.
            Pass(-2.5f);
            Assert.Equal(1f, Score.score);
            Assert.True(MasterController.BlueOn);
            Pass(2.5f);
            Assert.Equal(1f, Score.score);
            Assert.True(MasterController.BlueOn, "no gate counts within 0.7 s");
            Run("wait 0.7");
            Pass(-2.5f);
            Assert.Equal(1f, Score.score);
            Pass(2.5f);
            Assert.Equal(2f, Score.score);
            Assert.True(MasterController.RedOn && !MasterController.BlueOn);
        }

        [Fact]
        public void SpawnObstacleChoosesThePatternByScore()
        {
            Run("wait 3");
            var obstacles = Find<ObstacleMasterController>();
            Transform block = new GameObject("Block").transform;
            // Spawn snapshots all active objects, sets the score, calls spawnObstacle on a block
            // at the origin and returns the new circle spike names, any Gem and ColorLine clones,
            // then the petal heights sorted to two decimals; it also asserts at most one zone
            // object per call.
            string Spawn(float score)
            {
                var before = All("").ToHashSet();
                Score.score = score;
                obstacles.spawnObstacle(block, 5);
                var made = All("").Where(o => !before.Contains(o)).ToArray();
                Assert.InRange(made.Count(o => o.GetComponent<ZoneColliderScript>() != null || o.GetComponent<CircleSpikesZone>() != null), 0, 1);
                var circles = made.Where(o => o.name.StartsWith("CircleSpikes"));
                var heights = made.Where(o => o.name.EndsWith("Petal(Clone)")).Select(o => o.transform.position.y).OrderBy(y => y);
                return string.Join(" ", circles.Select(o => o.name).Concat(made.Where(o => o.name == "Gem(Clone)" || o.name == "ColorLine(Clone)").Select(o => o.name)).Concat(heights.Select(y => y.ToString("0.00"))));
            }
            // Score 1 gives the paired tutorial layout, 2 the even column, 3 one of three layouts,
            // and 5 a gem with a colour line.
            Assert.Equal("-1.38 -1.37 4.61 4.62", Spawn(1));
            Assert.Equal("-1.75 0.50 2.75 5.00", Spawn(2));
            string snake = "-1.80 0.50 2.80 5.10", diagonal = "-0.21 0.86 1.95 3.05", opposite = "0.24 1.34 2.44 3.54";
            Assert.Contains(Spawn(3), new[] { snake, diagonal, opposite });
            Assert.Equal("Gem(Clone) ColorLine(Clone)", Spawn(5));
            string last = Spawn(6);
            var seen = new System.Collections.Generic.HashSet<string> { last };
            // The scores skip 10, 15, 20 and 25; over the rest no layout may follow itself and at
            // least four distinct ones must appear.
            foreach (float score in new float[] { 7, 8, 9, 11, 12, 13, 14, 16, 17, 18, 19, 21, 22, 23, 24, 26, 27, 28, 29 })
            {
                string next = Spawn(score);
                Assert.NotEqual(last, next);
                seen.Add(last = next);
            }
            Assert.True(seen.Count >= 4);
        }

        [Fact]
        public void GemPaysByScoreTierAndTwiceWithTheDoubler()
        {
            Run("wait 3");
            GameObject gem = Find<ObstacleMasterController>().gem;
            foreach (float doubler in new float[] { 0, 1 })
            {
                PlayerPrefs.SetFloat("ActivateGemDouble", doubler);
                // Each gem is made on the player so it is collected within 0.05 s; the pay is 1,
                // 2, 3 or 10 by score, doubled when ActivateGemDouble is 1, so score 25 with the
                // doubler pays 6 and shows "+6".
                foreach (var (score, pay) in new[] { (10f, 1f), (11f, 2f), (25f, 3f), (95f, 10f) })
                {
                    Score.score = score;
                    float before = GemMasterControl.gemCount;
                    Object.Instantiate(gem, PlayerObject.transform.position, Quaternion.identity);
                    Run("wait 0.05");
                    float paid = pay * (1 + doubler);
                    Assert.Equal(paid, GemMasterControl.gemCount - before);
                    Assert.Equal("+" + paid, All("PointsText(Clone)").Last().GetComponent<TextMesh>().text);
                }
            }
        }

        [Fact]
        public void GemThatLandsInAnObstacleMoves()
        {
            Run("wait 3");
            var obstacles = Find<ObstacleMasterController>();
            // A gem made inside a red petal at x 14 ends 6 or 7 units ahead of the player after
            // 0.1 s.
            Object.Instantiate(obstacles.redPetalPrefab, new Vector3(14, 0), Quaternion.identity);
            GameObject gem = Object.Instantiate(obstacles.gem, new Vector3(14, 0), Quaternion.identity);
            Run("wait 0.1");
            Assert.Contains(gem.transform.position.x - PlayerObject.transform.position.x, new[] { 6f, 7f });
        }

        [Fact]
        public void SavedCharacterIsShownInPlayOnTheInstructionsAndInTheStore()
        {
            Run("wait 1");
            // These prefs are saved at 1 s, before the main scene loads between 1.9 and 2.1 s, so
            // it starts with the piggy as the saved character.
            PlayerPrefs.SetFloat("firstActivation", 1);
            PlayerPrefs.SetFloat("piggyStartSelection", 1);
            Run("wait 2");
            var pink = new Color32(255, 170, 228, 255);
            Assert.Equal("PiggyPlayer", PlayerObject.name);
            Assert.Equal(pink, ColorOf(PlayerObject));

            Run("click ButtonMain.startGame", "wait 0.1");
            // The instructions show only the piggy's tutorial figure, and the tutorial petal's
            // colour changes within 0.9 s.
            Assert.Equal(new[] { "TutorialPiggy" }, GameObject.FindGameObjectsWithTag("TutorialStationary").Select(o => o.name));
            GameObject petal = Named("TutorialPetal");
            Color32 first = ColorOf(petal);
            Run("wait 0.9");
            Assert.NotEqual(first, ColorOf(petal));

            Run("click StoreMasterController.storeActivate", "wait 0.1");
            // The store preview shows the piggy's pink, and the chameleon preview changes colour
            // within 0.9 s.
            Assert.Equal(pink, ColorOf(Named("CurrentCharacter")));
            GameObject rainbow = Named("ChameleonPreview");
            first = ColorOf(rainbow);
            Run("wait 0.9");
            Assert.NotEqual(first, ColorOf(rainbow));
        }

        [Fact]
        public void ScenePiecesThatNothingReferencesDoTheirWork()
        {
            Run("wait 3", "tap", "wait 0.05");
            // Right after the first tap, four petals stand at x 0 with y -2.5, 0, 2.5 and 5, and
            // the BlueCircle exists.
            var column = All("").Where(o => o.name.EndsWith("Petal(Clone)") && o.transform.position.x == 0).Select(o => o.transform.position.y);
            Assert.Equal(new[] { -2.5f, 0f, 2.5f, 5f }, column.OrderBy(y => y));
            Assert.NotNull(Named("BlueCircle"));

            Transform block = Named("MainCircleBlock").transform;
            float y = block.position.y;
            Run("wait 0.02");
            // MainCircleBlock falls or sits at 0, and after 0.3 s more its y is between -6.17 and
            // 0.
            Assert.True(block.position.y < y || block.position.y == 0);
            Run("wait 0.3");
            Assert.InRange(block.position.y, -6.17f, 0f);

            Run("wait 5");
            // After 5 s wall spikes stand at x 15 and 22.5; moving the player to 22.5 logs
            // "Destroy Wall", removes the one at 15 and MainCircleBlock is gone.
            Assert.Equal(new[] { 15f, 22.5f }, All("WallSpikes(Clone)").Select(o => o.transform.position.x));
            PlayerObject.transform.position = new Vector3(22.5f, 1.5f);
            Run("wait 0.1");
            Assert.Contains("Destroy Wall", Log);
            Assert.Equal(new[] { 22.5f }, All("WallSpikes(Clone)").Select(o => o.transform.position.x));
            Assert.Null(Named("MainCircleBlock"));
        }
    }
}
