/*
 * Checks sign-in, settings, sound and sharing by clicking their buttons and reading the results
 * from PlayerPrefs, button sprite names, AudioListener.volume, the sound names taken from Engine
 * and lines printed to the log. Sign-in state is kept in PlayerPrefs as "SignedIn" 1 or 0 and
 * shown by the settings button's LogIn or LogOut sprite. DieAndReplay runs a round with no taps so
 * the player dies, then uses the end screen's play-again button.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Sign-in, settings and sound, share.</summary>
    public class ServiceTests : GameTest
    {
        /// <summary>
        /// The name of the sprite on the named object's Image, used to tell which way the sign
        /// button reads.
        /// </summary>
        static string Sprite(string name) => Named(name).GetComponent<Image>().sprite.name;

        /// <summary>
        /// Three seconds with no tap after the tutorial tap end the run, so playAgain is on screen.
        /// </summary>
        void DieAndReplay() => Run("click ButtonMain.startGame", "click ButtonMain.Clickedtutorial", "wait 3", "click ButtonMain.playAgain", "wait 0.1");

        [Fact]
        public void FirstStartSignsInAndTheButtonsShowTheServiceScreens()
        {
            // The first start signs in by itself, logs it and saves 1; the settings button then
            // reads LogOut, and pressing it signs out, saves 0 and reads LogIn.
            Run("wait 3");
            Assert.Contains("You Signed in!", Log);
            Assert.Equal(1f, PlayerPrefs.GetFloat("SignedIn"));

            Run("click ButtonMain.settingsActivate", "wait 0.05");
            Assert.Equal("LogOut", Sprite("LogInOutButton"));
            Run("click LogInOut.LogInOutBtn");
            Assert.Equal(0f, PlayerPrefs.GetFloat("SignedIn"));
            Assert.Equal("LogIn", Sprite("LogInOutButton"));
            Assert.Contains("[Play Games] signed out", Log);

            // Opening the leaderboard while signed out signs in again and logs an empty board, and
            // achievements from the end screen log none unlocked.
            Run("click ButtonMain.settingsDeActivate", "click ButtonMain.showLeaderboard");
            Assert.Equal(1f, PlayerPrefs.GetFloat("SignedIn"));
            Assert.Contains("[Play Games] leaderboard LEADERBOARD_ID_PLACEHOLDER: no score yet", Log);
            Run("click ButtonMain.startGame", "click ButtonMain.Clickedtutorial", "wait 3", "click ButtonMain.showAchievements");
            Assert.Contains("[Play Games] achievements: none unlocked", Log);
        }

        [Fact]
        public void SignInIsAskedOncePerProgramRunAndTheSpriteFollowsTheSavedState()
        {
            // After a sign-out, a later round in the same run never asks again: SignedIn stays 0
            // and only one sign-in line is logged.
            Run("wait 3", "click ButtonMain.settingsActivate", "wait 0.05", "click LogInOut.LogInOutBtn", "click ButtonMain.settingsDeActivate");
            DieAndReplay();
            Assert.Equal(0f, PlayerPrefs.GetFloat("SignedIn"));
            Assert.Single(Log.Split('\n'), l => l.StartsWith("You Signed in!"));

            // The end screen's settings show the saved 0 as LogIn, and pressing it signs in and
            // shows LogOut.
            Run("click ButtonMain.Clickedtutorial", "wait 3", "click ButtonMain.endScreenSettingsActivate", "wait 0.05");
            Assert.Equal("LogIn", Sprite("LogInOutButton"));
            Run("click LogInOut.LogInOutBtn");
            Assert.Equal(1f, PlayerPrefs.GetFloat("SignedIn"));
            Assert.Equal("LogOut", Sprite("LogInOutButton"));
        }

        [Fact]
        public void SettingsOpenFromTheMenuAndTheEndScreenAndTheMuteIsRemembered()
        {
            // Settings replace the main menu, the volume button mutes to 0, and closing brings the
            // menu back.
            Run("wait 3", "click ButtonMain.settingsActivate");
            Assert.NotNull(Named("Settings"));
            Assert.Null(Named("MainMenu"));
            Run("click VolumeButton.volumeControl");
            Assert.Equal(0f, AudioListener.volume);
            Run("click ButtonMain.settingsDeActivate");
            Assert.Null(Named("Settings"));
            Assert.NotNull(Named("MainMenu"));

            // After Restart the mute still holds, so it is read from saved data on a new program
            // run.
            Restart();
            Run("wait 3");
            Assert.Equal(0f, AudioListener.volume);

            Run("click ButtonMain.startGame", "click ButtonMain.Clickedtutorial", "wait 3", "click ButtonMain.endScreenSettingsActivate");
            Assert.NotNull(Named("Settings"));
            Assert.Null(Named("EndScreen"));
            // Opened from the end screen, the button restores volume 1 with VolumeControl saved as
            // 0, and closing returns to the end screen instead of the menu.
            Run("wait 0.05", "click VolumeButton.volumeControl");
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal(0f, PlayerPrefs.GetFloat("VolumeControl"));
            Run("click ButtonMain.settingsDeActivate");
            Assert.Null(Named("Settings"));
            Assert.NotNull(Named("EndScreen"));
        }

        [Fact]
        public void SoundControllersPlayTheirClipOnTheirFlags()
        {
            Run("wait 3");
            // Draining the sound list first leaves only the clips these flags play in it.
            Engine.TakeSounds();
            SoundController.colorChangeActivate = SoundController.playerDieActivate = SoundController.highPopActivate = true;
            SoundController.characterBuyActivate = SoundController.treasureSoundActivate = SoundController.exitSoundActivate = true;
            SoundController.pitchDownSndActivate = SecondSoundControl.endHighScoreBoxActivate = SecondSoundControl.purchaseGemActivate = true;
            SecondSoundControl.rewardVideoActivate = SecondSoundControl.buttonClickActivate = true;
            // One 0.02 s step plays every flagged clip in the listed order and clears the flags;
            // two of them are checked.
            Run("wait 0.02");
            Assert.Equal(new[] { "ColorChange", "PlayerDie", "HighPop", "CharacterBuy", "Treasure", "Exit", "PitchDown",
                "EndHighScore", "PurchaseGem", "RewardVideo", "ButtonClick" }, Engine.TakeSounds());
            Assert.False(SoundController.colorChangeActivate || SecondSoundControl.buttonClickActivate);
        }

        [Fact]
        public void DeathTakesAScreenshotAndShareSendsItWithTheScore()
        {
            StartRun();
            Score.score = 2;
            WaitForDeath();
            // The gem counter is absent 0.05 s after death and present by 0.25 s, and the saved
            // screenshot must begin with the PNG signature.
            Run("wait 0.05");
            Assert.Null(Named("GemCounter"));
            Run("wait 0.2");
            Assert.NotNull(Named("GemCounter"));
            byte[] png = File.ReadAllBytes(Path.Combine(DataPath, "screenshot.png"));
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));

            // Sharing logs a single send intent naming the screenshot under the data folder, the
            // image/png type and the run's score of 2 in both texts.
            Run("wait 1.5", "click SecondShare.ShareScreenshotWithText");
            string intent = Log.Split('\n').Single(l => l.StartsWith("[Device] startActivity"));
            Assert.Contains("ACTION_SEND", intent);
            Assert.Contains("file://" + DataPath + "/screenshot.png", intent);
            Assert.Contains("setType(image/png)", intent);
            Assert.Contains("I scored 2 on", intent);
            Assert.Contains("Try to Beat My Highscore, 2!", intent);
        }

        [Fact]
        public void SharedScoreIsTheRecordWhenTheRunDidNotBeatIt()
        {
            Run("wait 1");
            // The record of 7 is saved during the splash; a run of 3 does not beat it, so the
            // shared text names 7.
            PlayerPrefs.SetFloat("HighScore", 7);
            StartRun();
            Score.score = 3;
            WaitForDeath();
            Run("wait 1.6", "click SecondShare.ShareScreenshotWithText");
            Assert.Contains("I scored 7 on", Log);
        }
    }
}
