/*
 * Drives the game's end screen through scripted clicks and waits, then checks what it shows, what
 * it stores in PlayerPrefs and what it prints to the log. The tests cover the leaderboard and
 * achievement reports on death, the free gift's timer and payout, the gift-timer line, the two
 * ways back into play, and the rate-us line after a store purchase. Each test starts a run, dies
 * through Die and uses Replay to begin the next run from the end screen. Gift due times are
 * compared in whole seconds against Now.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The end screen.</summary>
    public class EndScreenTests : GameTest
    {
        /// <summary>
        /// DateTime ticks are 100 nanoseconds, so dividing by ten million gives whole seconds;
        /// FuturePrizeTicks is compared against this, so it holds seconds as well.
        /// </summary>
        static long Now => DateTime.Now.Ticks / 10000000;

        /// <summary>Lets the player fall to its death and waits for the end screen.</summary>
        void Die(float score = 0)
        {
            // The score is set before the death so that the end screen reports this value.
            Score.score = score;
            WaitForDeath();
            Run("wait 1.6");
        }

        /// <summary>
        /// Goes back into play by the path that skips the menu, then clicks Clickedtutorial on the
        /// instructions that playAgain shows.
        /// </summary>
        void Replay() => Run("click ButtonMain.playAgain", "wait 1", "click ButtonMain.Clickedtutorial");

        [Fact]
        public void DeathReportsTheAchievementsPastTheirThresholdsAndTheBestScoreOnce()
        {
            StartRun();
            // Ten gems this session and a score of 25 unlock the 10-point and 5-gem achievements
            // but not the 25-point or 10-gem ones, so a threshold counts only once it is exceeded.
            EndScreenController.gemOneSession = 10;
            Die(25);
            Assert.Contains("achievement unlocked: ACHIEVEMENT_SCORE_10_ID", Log);
            Assert.Contains("achievement unlocked: ACHIEVEMENT_GEMS_5_ID", Log);
            Assert.DoesNotContain("ACHIEVEMENT_SCORE_25_ID", Log);
            Assert.DoesNotContain("ACHIEVEMENT_GEMS_10_ID", Log);
            Assert.Contains("best score on LEADERBOARD_ID_PLACEHOLDER: 25", Log);

            // The stub logs any higher score, so raising the score after the report would show up
            // here; the best score is sent only once per death.
            Score.score = 30;
            Run("wait 0.5");
            Assert.DoesNotContain("LEADERBOARD_ID_PLACEHOLDER: 30", Log);
        }

        [Fact]
        public void FreeGiftIsOfferedWhenDueAndCollected()
        {
            StartRun();
            Die();
            Assert.NotNull(Named("FreeGiftLine"));
            Run("click EndScreenController.freeGiftActivate", "wait 0.5");
            Assert.Null(Named("FreeGiftLine"));
            // The next gift is due two minutes on; the range leaves up to two seconds for the time
            // between the click and this check.
            Assert.InRange(long.Parse(PlayerPrefs.GetString("FuturePrizeTicks")) - Now, 118, 120);
            float amount = float.Parse(Named("GiftAmount").GetComponent<Text>().text);
            Assert.Contains(amount, new[] { 120f, 150f, 180f, 200f });

            Run("click EndScreenController.collectGift", "wait 1.5");
            Assert.Null(Named("FreeGift"));
            Assert.Equal(amount, PlayerPrefs.GetFloat("GemNumber"));
            Assert.Equal(amount.ToString(), Named("GemCounter").GetComponent<Text>().text);

            // Quitting right after a replay, before the new counter's first frame, keeps the total.
            Run("click ButtonMain.playAgain");
            Restart();
            Assert.Equal(amount, PlayerPrefs.GetFloat("GemNumber"));
        }

        [Fact]
        public void GiftsComeTwoMinutesThenHalfAnHourThenAnHourThenSevenHoursApart()
        {
            StartRun();
            // The fifth gap repeats seven hours, so the interval stays there after the fourth
            // gift.
            foreach (long gap in new long[] { 120, 30 * 60, 60 * 60, 7 * 60 * 60, 7 * 60 * 60 })
            {
                Die();
                Run("click EndScreenController.freeGiftActivate", "click EndScreenController.collectGift");
                Assert.InRange(long.Parse(PlayerPrefs.GetString("FuturePrizeTicks")) - Now, gap - 2, gap);
                // Zero puts the due time in the past, so the next death offers the gift at once.
                PlayerPrefs.SetString("FuturePrizeTicks", "0");
                Replay();
            }
        }

        [Fact]
        public void GiftLineShowsOnlyWhenDueAndTheTimeLeftOtherwise()
        {
            StartRun();
            Die();
            Run("click EndScreenController.freeGiftActivate", "wait 2.6");
            Assert.Contains(Named("NextReward").GetComponent<Text>().text, new[] { "NEXT PRIZE IN 2 MINUTES", "NEXT PRIZE IN 3 MINUTES" });
            Run("click EndScreenController.collectGift");

            // 150 seconds is two and a half minutes and shows as 3M; below, 89 minutes 30 seconds
            // shows as 1H 30M, so the half minute is counted up.
            PlayerPrefs.SetString("FuturePrizeTicks", (Now + 150).ToString());
            EndScreenController.timeRemainCounter = 3;
            Replay();
            Die();
            Assert.Null(Named("FreeGiftLine"));
            Assert.Equal("FREE GIFT: 3M", Named("TimeRemainingLine").GetComponent<Text>().text);

            PlayerPrefs.SetString("FuturePrizeTicks", (Now + 89 * 60 + 30).ToString());
            EndScreenController.timeRemainCounter = 3;
            Replay();
            Die();
            Assert.Equal("FREE GIFT: 1H 30M", Named("TimeRemainingLine").GetComponent<Text>().text);
        }

        [Fact]
        public void PlayAgainSkipsTheMenuWhileReplayLevelShowsIt()
        {
            StartRun();
            Die(3);
            Run("click ButtonMain.playAgain", "wait 1");
            Assert.Null(Named("PlayButton"));
            Assert.NotNull(Named("Instructions"));
            Assert.Equal("0", Named("ScoreText").GetComponent<Text>().text);
            Assert.Equal("Top:3", Named("HighScoreCorner").GetComponent<Text>().text);

            Run("click ButtonMain.Clickedtutorial");
            Die();
            Run("click ButtonMain.replayLvl", "wait 1");
            Assert.NotNull(Named("PlayButton"));
            Assert.Null(Named("Instructions"));
            // replayLvl leaves the player with no forward speed while the menu is shown.
            Assert.Equal(0f, PlayerObject.GetComponent<Player>().forwardSpeed);
        }

        [Fact]
        public void RateLineShowsAfterAPurchaseUntilItIsUsed()
        {
            Run("wait 1");
            PlayerPrefs.SetFloat("GemNumber", 400);
            Run("wait 2");
            StartRun();
            Die();
            // No purchase has been made yet, so the line stays hidden.
            Assert.Null(Named("RateUsLine"));

            Run("click StoreMasterController.EndScreenStoreEnter", "wait 0.1", "click StoreMasterController.boxPiggy",
                "click ConfirmationMasterController.Confirmation", "click StoreMasterController.selectRegular", "wait 0.5",
                "click ButtonMain.Clickedtutorial");
            Die();
            Assert.NotNull(Named("RateUsLine"));
            Run("click EndScreenController.rateUs");
            Assert.Null(Named("RateUsLine"));
            Assert.Contains("[Device] opens https://play.google.com/store/apps/details?id=", Log);

            Run("click StoreMasterController.EndScreenStoreEnter", "wait 0.1", "click StoreMasterController.boxPug",
                "click ConfirmationMasterController.Confirmation");
            // Once the line has been used, a second purchase leaves RateUsActivation at zero, so
            // the line does not come back.
            Assert.Equal(0f, PlayerPrefs.GetFloat("RateUsActivation"));
        }
    }
}
