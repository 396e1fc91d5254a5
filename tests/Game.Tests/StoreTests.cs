/*
 * Exercises the character store, the purchase confirmations and the gem doubler by clicking their
 * handlers, with the gem balance kept in GemMasterControl.gemCount and saved as "GemNumber", and
 * each bought character saved as a purchase flag of 1. OpenWithGems saves a gem count during the
 * splash so the main scene loads with it, then opens the store from the instructions; Buy clicks a
 * character's box and confirms. The doubler's billing declines its purchase here, so the one test
 * that turns it on calls ProcessPurchase directly.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The character store and the gem doubler.</summary>
    public class StoreTests : GameTest
    {
        /// <summary>Starts from a fresh install that has saved the given gems.</summary>
        void OpenWithGems(float gems)
        {
            // The gems are saved at 1 s, before the main scene loads between 1.9 and 2.1 s.
            Run("wait 1");
            PlayerPrefs.SetFloat("GemNumber", gems);
            Run("wait 2");
            // Neither the store nor the doubler button is active on the main menu; both are
            // reached after startGame.
            Assert.Null(Named("StoreButton"));
            Assert.Null(Named("GemDoublerButton"));
            Run("click ButtonMain.startGame", "click StoreMasterController.storeActivate", "wait 0.1");
        }

        /// <summary>
        /// The box click opens the confirmation and Confirmation completes it only when the gems
        /// reach the price.
        /// </summary>
        void Buy(string character) => Run("click StoreMasterController.box" + character, "click ConfirmationMasterController.Confirmation");

        [Fact]
        public void BuyingAndSelectingACharacter()
        {
            OpenWithGems(150);
            Assert.NotNull(Named("Store"));
            Assert.Null(Named("MainMenu"));
            // With the store open, no object tagged Player is active.
            Assert.Null(PlayerObject);

            Run("click StoreMasterController.boxPiggy");
            // The piggy costs 100, so 150 leaves 50 both in memory and saved, marks it bought,
            // hides its box and reports the first-character achievement.
            Assert.Equal("100", Named("Price").GetComponent<Text>().text);
            Run("click ConfirmationMasterController.Confirmation");
            Assert.Null(Named("ConfirmationBox"));
            Assert.Equal(50f, GemMasterControl.gemCount);
            Assert.Equal(50f, PlayerPrefs.GetFloat("GemNumber"));
            Assert.Equal(1f, PlayerPrefs.GetFloat("piggyPurchase"));
            Assert.Null(Named("PiggyBox"));
            Assert.Contains("CharacterBuy", Engine.TakeSounds());
            Assert.NotEmpty(All("RedStoreParticles(Clone)"));
            Assert.Contains("achievement unlocked: YOUR_ACHIEVEMENT_ID_FIRST_CHARACTER", Log);

            Run("click StoreMasterController.GemPageActivate");
            Assert.NotNull(Named("GemPage"));
            Run("click StoreMasterController.GemPageDeActivate");
            Assert.Null(Named("GemPage"));

            // Selecting saves the choice, closes the store within 0.4 s and brings back the
            // instructions with the piggy as the player.
            Run("click StoreMasterController.selectPiggy", "wait 0.4");
            Assert.Equal(1f, PlayerPrefs.GetFloat("piggyStartSelection"));
            Assert.Null(Named("Store"));
            Assert.Equal("PiggyPlayer", PlayerObject.name);
            Assert.NotNull(Named("Instructions"));
        }

        [Fact]
        public void BuyingTakesTheGemsOnlyWhenTheyReachThePrice()
        {
            OpenWithGems(99);
            // With 99 gems nothing is taken and the purchase gems box opens instead; at exactly
            // 100 the buy goes through and leaves 0.
            Buy("Piggy");
            Assert.Equal(99f, GemMasterControl.gemCount);
            Assert.Equal(0f, PlayerPrefs.GetFloat("piggyPurchase"));
            Assert.NotNull(Named("PurchaseGemsBox"));
            Run("click StoreMasterController.ClosePurchaseGemBox");
            Assert.Null(Named("PurchaseGemsBox"));

            GemMasterControl.gemCount = 100;
            Buy("Piggy");
            Assert.Equal(0f, GemMasterControl.gemCount);
            Assert.Equal(1f, PlayerPrefs.GetFloat("piggyPurchase"));
        }

        [Fact]
        public void OnlyABoughtCharacterCanBeSelectedAndItStaysAfterADeath()
        {
            Run("wait 1");
            PlayerPrefs.SetFloat("GemNumber", 100);
            Run("wait 2");
            StartRun();
            WaitForDeath();
            // Selecting the unbought pug after a death keeps the store open and
            // regularStartSelection stays 1.
            Run("wait 1.6", "click StoreMasterController.EndScreenStoreEnter", "wait 0.1", "click StoreMasterController.selectPug", "wait 0.5");
            Assert.NotNull(Named("Store"));
            Assert.Equal(1f, PlayerPrefs.GetFloat("regularStartSelection"));

            // Once bought, the piggy can be selected: the death state clears, the store closes and
            // the player is the pink piggy.
            Buy("Piggy");
            Run("click StoreMasterController.selectPiggy", "wait 0.5");
            Assert.False(MasterController.playerDied);
            Assert.Null(Named("Store"));
            Assert.Equal("PiggyPlayer", PlayerObject.name);
            Assert.Equal(new Color32(255, 170, 228, 255), ColorOf(PlayerObject));
        }

        [Fact]
        public void ClosingTheStoreAfterADeathStartsAFreshRun()
        {
            StartRun();
            WaitForDeath();
            // Closing the store after a death starts over: no death, no end screen, the
            // instructions shown, the player at (4, 1.5), and the tutorial tap starts the run
            // again.
            Run("wait 1.6", "click StoreMasterController.EndScreenStoreEnter", "wait 0.1", "click StoreMasterController.StoreDeactivate", "wait 0.5");
            Assert.False(MasterController.playerDied);
            Assert.Null(Named("Store"));
            Assert.Null(Named("EndScreen"));
            Assert.NotNull(Named("Instructions"));
            Assert.Equal(new Vector3(4, 1.5f), PlayerObject.transform.position);
            Run("click ButtonMain.Clickedtutorial", "wait 0.1");
            Assert.True(MasterController.gameStartActivation);
        }

        [Fact]
        public void RejectionClearsEveryPendingConfirmation()
        {
            OpenWithGems(1000);
            // Rejection hides the box and leaves every public static of
            // ConfirmationMasterController false; the cast assumes each is a bool.
            Run("click StoreMasterController.boxPiggy", "click ConfirmationMasterController.Rejection");
            Assert.Null(Named("ConfirmationBox"));
            Assert.All(typeof(ConfirmationMasterController).GetFields(BindingFlags.Public | BindingFlags.Static), f => Assert.False((bool)f.GetValue(null)));

            // Buying the owl next buys only the owl, and 1000 less 950 shows its price of 50.
            Buy("Owl");
            Assert.Equal(1f, PlayerPrefs.GetFloat("owlPurchase"));
            Assert.Equal(0f, PlayerPrefs.GetFloat("piggyPurchase"));
            Assert.Equal(950f, GemMasterControl.gemCount);
        }

        [Fact]
        public void BuyingOneFiveAndTenCharactersReportsAchievements()
        {
            // 3000 gems cover all ten; each achievement id appears in the log from its count on,
            // at 1, 5 and 10, and charBought ends at 10.
            OpenWithGems(3000);
            string[] cheapest = { "Owl", "Duck", "Piggy", "Bird", "Pug", "Bear", "Cat", "PolarBear", "Sheep", "Chameleon" };
            for (int bought = 1; bought <= cheapest.Length; bought++)
            {
                Buy(cheapest[bought - 1]);
                Run("wait 0.05");
                Assert.Equal(bought >= 1, Log.Contains("YOUR_ACHIEVEMENT_ID_FIRST_CHARACTER"));
                Assert.Equal(bought >= 5, Log.Contains("YOUR_ACHIEVEMENT_ID_FIVE_CHARACTERS"));
                Assert.Equal(bought >= 10, Log.Contains("YOUR_ACHIEVEMENT_ID_TEN_CHARACTERS"));
            }
            Assert.Equal(10f, PlayerPrefs.GetFloat("charBought"));
        }

        [Fact]
        public void StoreTutorialShowsAtFiftyGemsUntilTheStoreIsOpened()
        {
            Run("wait 1");
            // At 49 gems there is no store tutorial; at 50 it appears within 0.1 s, opening the
            // store hides it, and closing it does not bring it back.
            PlayerPrefs.SetFloat("GemNumber", 49);
            Run("wait 2", "click ButtonMain.startGame", "wait 0.1");
            Assert.Null(Named("StoreTutorial"));

            GemMasterControl.gemCount = 50;
            Run("wait 0.1");
            Assert.NotNull(Named("StoreTutorial"));
            Run("click StoreMasterController.storeActivate");
            Assert.Null(Named("StoreTutorial"));
            Run("click StoreMasterController.StoreDeactivate", "wait 0.1");
            Assert.NotNull(Named("Instructions"));
            Assert.Null(Named("StoreTutorial"));
        }

        [Fact]
        public void GemDoublerPurchaseIsDeclinedByTheBillingStandIn()
        {
            // The declined purchase logs its reason for gem_doubler_01 and leaves the doubler off
            // and the confirmation open; restoring logs that it is not supported on Android.
            Run("wait 3", "click ButtonMain.startGame", "click StoreMasterController.BuyGemDoubler", "wait 0.1");
            Assert.NotNull(Named("GemDoublerConfirmation"));
            Run("click PurchaseScript.ActivateGemDoubler");
            Assert.Contains("OnPurchaseFailed: FAIL. Product: 'gem_doubler_01', PurchaseFailureReason: PaymentDeclined", Log);
            Assert.Equal(0f, PlayerPrefs.GetFloat("ActivateGemDouble"));
            Assert.NotNull(Named("GemDoublerConfirmation"));
            Run("click PurchaseScript.RestorePurchases");
            Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Log);
            Run("click StoreMasterController.DeactivateGemDoublerConfirmation");
            Assert.Null(Named("GemDoublerConfirmation"));
        }

        [Fact]
        public void OnlyACompletedPurchaseTurnsTheDoublerOn()
        {
            Run("wait 3", "click ButtonMain.startGame", "click StoreMasterController.BuyGemDoubler", "wait 0.1", "click PurchaseScript.ActivateGemDoubler", "wait 0.1");
            Assert.Equal(0f, PlayerPrefs.GetFloat("ActivateGemDouble"));

            // Passing a completed purchase of gem_doubler_01 straight to ProcessPurchase saves the
            // doubler on, closes the confirmation, plays PurchaseGem, turns the button green and
            // shows TwoTimes.
            var product = new Product(new ProductDefinition("consumable", "gem_doubler_01", ProductType.Consumable));
            Find<PurchaseScript>().ProcessPurchase(new PurchaseEventArgs(product));
            Run("wait 0.1");
            Assert.Equal(1f, PlayerPrefs.GetFloat("ActivateGemDouble"));
            Assert.Null(Named("GemDoublerConfirmation"));
            Assert.Contains("PurchaseGem", Engine.TakeSounds());
            Assert.Equal(new Color32(64, 158, 45, 255), (Color32)Named("GemDoublerButton").GetComponent<Image>().color);
            Assert.NotNull(Named("TwoTimes"));

            // Afterwards the doubler button opens no confirmation, and a gem from a fresh count
            // pays 2, twice the single gem.
            Run("click StoreMasterController.BuyGemDoubler");
            Assert.Null(Named("GemDoublerConfirmation"));
            Object.Instantiate(Find<ObstacleMasterController>().gem, PlayerObject.transform.position, Quaternion.identity);
            Run("wait 0.05");
            Assert.Equal(2f, GemMasterControl.gemCount);
        }
    }
}
