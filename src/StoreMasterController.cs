using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Needs an AudioSource on the same GameObject, fetched in Start and played as the click sound by
/// the select methods, by the not-enough-gems branch of the buy methods, and by the store open and
/// close handlers. The public object fields are scene references assigned in the Inspector; the
/// static fields hold the current character choice, the purchase count and the tutorial state, and
/// as statics they keep their values when storeLoseScreenExit reloads the scene.
/// </summary>
public class StoreMasterController : MonoBehaviour
{
    /// <summary>
    /// Particle prefabs that a successful buy method instantiates together, at the same point, over
    /// the bought character's highlight square; the spawned copies are not kept in any field of
    /// this class.
    /// </summary>
    public GameObject redStoreParticleExplosion;
    public GameObject blueStoreParticleExplosion;
    /// <summary>
    /// Panel opened by a buy method when the balance is below the price; ClosePurchaseGemBox and
    /// GemPageActivate hide it again.
    /// </summary>
    public GameObject purchaseGemsBox;
    /// <summary>
    /// mainMenu is hidden by storeActivate; storeMenu is the store panel, shown by storeActivate,
    /// EndScreenStoreEnter and GemPageDeActivate and hidden by storeExit, StoreDeactivate and
    /// GemPageActivate; loseScreenMenu is hidden when the store is entered from the lose screen.
    /// </summary>
    public GameObject mainMenu;
    public GameObject storeMenu;
    public GameObject loseScreenMenu;
    /// <summary>
    /// Filled by storeActivate and EndScreenStoreEnter with the Player-tagged objects that are
    /// active at that moment, which those methods then switch off while the store is on screen; the
    /// tag search skips inactive objects, so characters already hidden are not included.
    /// </summary>
    private GameObject[] playerObj;
    /// <summary>
    /// Its RestartCamera is called at the end of storeExit, after the chosen character has been
    /// switched on again.
    /// </summary>
    public CameraBehavior mainCamScript;
    /// <summary>
    /// Used here only for its highScoreCorner object, which storeLoseScreenExit switches back on.
    /// </summary>
    public ButtonMain btnScript;
    /// <summary>
    /// Main-screen buttons that storeActivate hides and that storeExit and the non-death branch of
    /// StoreDeactivate show again.
    /// </summary>
    public GameObject storeBtn;
    public GameObject gemDoublerBtn;

    /// <summary>
    /// tutorialObj is hidden by storeActivate and shown again by storeExit and StoreDeactivate;
    /// tutorialHitZone is switched off when the store opens from the main screen and back on by
    /// both exit coroutines and by StoreDeactivate.
    /// </summary>
    public GameObject tutorialObj;
    public GameObject tutorialHitZone;

    /// <summary>
    /// Analytics component; this class logs WantToBuy when a price box is opened, StoreBought after
    /// a successful purchase, Store plus a Main Store screen when the store opens, and WantToBuy or
    /// Decline for the gem doubler, each event with a value of 1.
    /// </summary>
    public GoogleAnalyticsV4 googleAnalytics;

    //This is for the store
    //Player select bools



    [Header("Regular")]
    public GameObject regularPlayerObj;
    /// <summary>
    /// Every character has the same three parts: the PlayerObj that is switched on as the playable
    /// character when chosen, the GreenSelection square that highlights it in the store and also
    /// marks where purchase particles appear, and a static bool that marks it as the current
    /// choice.
    /// </summary>
    public GameObject regularGreenSelection;

    /// <summary>
    /// The default choice, true at load so that storeExit has a character to show before any select
    /// method has run. A select method sets its own bool to true and all the others to false, and
    /// storeExit and storeLoseScreenExit read these bools to decide which PlayerObj to switch on.
    /// </summary>
    [Space(10)]
    public static bool regularPlayer = true;


    /// <summary>
    /// Piggy costs 100 gems in both boxPiggy and buyPiggy and becomes selectable once the
    /// piggyPurchase key is 1.
    /// </summary>
    [Header("Piggy")]
    public GameObject piggyPlayerObj;
    public GameObject piggyGreenSelection;

    [Space(5)]
    public static bool piggyPlayer = false;


    /// <summary>
    /// Mr Robot costs 2500 gems and is tracked by the robotPurchase and robotStartSelection keys;
    /// Start, storeActivate, EndScreenStoreEnter and StoreDeactivate test robotStartSelection ahead
    /// of every other StartSelection key.
    /// </summary>
    [Header("Mr Robot")]
    public GameObject robotPlayerObj;
    public GameObject robotGreenSelection;

    public static bool robotPlayer = false;


    /// <summary>
    /// Pirate costs 2000 gems and is tracked by the piratePurchase and pirateStartSelection keys.
    /// </summary>
    [Header("Pirate")]
    public GameObject piratePlayerObj;
    public GameObject pirateGreenSelection;

    public static bool piratePlayer = false;

    /// <summary>
    /// Chameleon costs 800 gems, the same as Hippo and Tiger.
    /// </summary>
    [Header("Chameleon")]
    public GameObject chameleonPlayerObj;
    public GameObject chameleonGreenSelection;

    public static bool chameleonPlayer = false;


    /// <summary>
    /// Priced like Mr Robot at 2500 gems but with its own secondRobotPurchase key, and logged to
    /// analytics under the label Miss Robot.
    /// </summary>
    [Header("Second Robot")]
    public GameObject secondRobotPlayerObj;
    public GameObject secondRobotGreenSelection;

    public static bool secondRobotPlayer = false;


    /// <summary>
    /// Pug costs 200 gems, the same as Bear and Cat.
    /// </summary>
    [Header("Pug")]
    public GameObject pugPlayerObj;
    public GameObject pugGreenSelection;

    public static bool pugPlayer = false;

    /// <summary>
    /// Owl costs 50 gems, the lowest price along with Duck.
    /// </summary>
    [Header("Owl")]
    public GameObject owlPlayerObj;
    public GameObject owlGreenSelection;

    public static bool owlPlayer = false;


    /// <summary>
    /// Ninja costs 2000 gems, the same as Pirate.
    /// </summary>
    [Header("Ninja")]
    public GameObject ninjaPlayerObj;
    public GameObject ninjaGreenSelection;

    public static bool ninjaPlayer = false;


    /// <summary>
    /// Fox costs 1500 gems, the same as Panda and Husky.
    /// </summary>
    [Header("Fox")]
    public GameObject foxPlayerObj;
    public GameObject foxGreenSelection;

    public static bool foxPlayer = false;

    /// <summary>
    /// Panda costs 1500 gems and is tracked by pandaPurchase and pandaStartSelection.
    /// </summary>
    [Header("Panda")]
    public GameObject pandaPlayerObj;
    public GameObject pandaGreenSelection;

    public static bool pandaPlayer = false;

    /// <summary>
    /// Hippo costs 800 gems and is tracked by hippoPurchase and hippoStartSelection.
    /// </summary>
    [Header("Hippo")]
    public GameObject hippoPlayerObj;
    public GameObject hippoGreenSelection;

    public static bool hippoPlayer = false;

    /// <summary>
    /// Polar Bear costs 400 gems, the same as Sheep; its keys use the prefix polarBear.
    /// </summary>
    [Header("Polar Bear")]
    public GameObject polarBearPlayerObj;
    public GameObject polarBearGreenSelection;

    public static bool polarBearPlayer = false;

    /// <summary>
    /// Lion costs 1000 gems, the same as Monkey and Penguin.
    /// </summary>
    [Header("Lion")]
    public GameObject lionPlayerObj;
    public GameObject lionGreenSelection;

    public static bool lionPlayer = false;

    /// <summary>
    /// Bear costs 200 gems and has keys prefixed bear, distinct from the polarBear keys above.
    /// </summary>
    [Header("Bear")]
    public GameObject bearPlayerObj;
    public GameObject bearGreenSelection;

    public static bool bearPlayer = false;

    /// <summary>
    /// Bird costs 100 gems, the same as Piggy.
    /// </summary>
    [Header("Bird")]
    public GameObject birdPlayerObj;
    public GameObject birdGreenSelection;

    public static bool birdPlayer = false;

    /// <summary>
    /// Sheep costs 400 gems and is tracked by sheepPurchase and sheepStartSelection.
    /// </summary>
    [Header("Sheep")]
    public GameObject sheepPlayerObj;
    public GameObject sheepGreenSelection;

    public static bool sheepPlayer = false;

    /// <summary>
    /// Husky costs 1500 gems and is tracked by huskyPurchase and huskyStartSelection.
    /// </summary>
    [Header("Husky")]
    public GameObject huskyPlayerObj;
    public GameObject huskyGreenSelection;

    public static bool huskyPlayer = false;

    /// <summary>
    /// Tiger costs 800 gems and is tracked by tigerPurchase and tigerStartSelection.
    /// </summary>
    [Header("Tiger")]
    public GameObject tigerPlayerObj;
    public GameObject tigerGreenSelection;

    public static bool tigerPlayer = false;

    /// <summary>
    /// Cat costs 200 gems and is tracked by catPurchase and catStartSelection.
    /// </summary>
    [Header("Cat")]
    public GameObject catPlayerObj;
    public GameObject catGreenSelection;

    public static bool catPlayer = false;

    /// <summary>
    /// Monkey costs 1000 gems and is tracked by monkeyPurchase and monkeyStartSelection.
    /// </summary>
    [Header("Monkey")]
    public GameObject monkeyPlayerObj;
    public GameObject monkeyGreenSelection;

    public static bool monkeyPlayer = false;

    /// <summary>
    /// Duck costs 50 gems, so it is affordable at the same balance at which Update starts showing
    /// the store tutorial.
    /// </summary>
    [Header("Duck")]
    public GameObject duckPlayerObj;
    public GameObject duckGreenSelection;

    public static bool duckPlayer = false;

    /// <summary>
    /// Penguin costs 1000 gems and is the last entry in every if-else chain over the characters.
    /// </summary>
    [Header("Penguin")]
    public GameObject penguinPlayerObj;
    public GameObject penguinGreenSelection;

    public static bool penguinPlayer = false;

    /// <summary>
    /// Refreshed on every Update with the GreenSelection-tagged objects active in that frame. The
    /// select methods loop over it to switch off the lit square before lighting their own, so it
    /// reflects the squares as of the last Update rather than the moment of the click.
    /// </summary>
    GameObject[] greenSelectionsOff;


    /// <summary>
    /// Price cover objects for the 22 purchasable characters; the matching buy method destroys its
    /// box after a successful purchase. Regular needs no purchase and has no box. Buying every
    /// character costs 20600 gems in total.
    /// </summary>
    [Header("Prices")]
    public GameObject robotBox;
    public GameObject piggyBox;
    public GameObject pirateBox;
    public GameObject chameleonBox;
    public GameObject secondRobotBox;
    public GameObject pugBox;
    public GameObject owlBox;
    public GameObject ninjaBox;
    public GameObject foxBox;
    public GameObject pandaBox;
    public GameObject hippoBox;
    public GameObject polarBearBox;
    public GameObject lionBox;
    public GameObject bearBox;
    public GameObject birdBox;
    public GameObject sheepBox;
    public GameObject huskyBox;
    public GameObject tigerBox;
    public GameObject catBox;
    public GameObject monkeyBox;
    public GameObject duckBox;
    public GameObject penguinBox;

    [Header("StoreButtons")]
    public GameObject storeTopBanner;
    /// <summary>
    /// originalGemCounter is the main-screen gem display and storeTopBanner its store-side
    /// counterpart; the store open paths hide the counter and show the banner, and the exit paths
    /// and the gem page swap them back.
    /// </summary>
    public GameObject originalGemCounter;
    /// <summary>
    /// Hidden whenever the store panel opens and shown again by storeExit and StoreDeactivate.
    /// </summary>
    public GameObject regularMiddleScore;
    /// <summary>
    /// Its text turns white while a confirmation box or the not-enough-gems box is open, and
    /// ClosePurchaseGemBox and GemPageDeActivate set it back to black.
    /// </summary>
    public GemMasterControl gemCounter;
    /// <summary>
    /// Fetched in Start, so the handlers that call audSource.Play need Start to have run first.
    /// </summary>
    private AudioSource audSource;
    /// <summary>
    /// Gem page panel shown by GemPageActivate in place of the store panel and hidden again by
    /// GemPageDeActivate.
    /// </summary>
    public GameObject gemPageGroup;

    [Header("Gem Doubler")]
    public GameObject gemdoublerConfirmation;

    [Header("Confirmation Box")]
    public GameObject confirmationBox;
    public ConfirmText confirmTextScript;


    /// <summary>
    /// Store title text shown by storeActivate and hidden on every exit path: storeExit,
    /// storeLoseScreenExit and the non-death branch of StoreDeactivate.
    /// </summary>
    public GameObject storeTopText;

    /// <summary>
    /// storeTutorial is the prompt that Update raises when the player holds at least 50 gems and
    /// has never opened the store; it appears only while tutorialScreen is itself active.
    /// </summary>
    public GameObject storeTutorial;
    public GameObject tutorialScreen;

    /// <summary>
    /// True while the store tutorial prompt is up; storeActivate hides the prompt and clears this
    /// flag when the store is opened.
    /// </summary>
    public static bool tutisOn = false;
    bool activateTutOnce;

    /// <summary>
    /// Number of characters bought, loaded from charBought in Start and written back to it by the
    /// buy methods after incrementing; Update compares it with 1, 5 and 10 for achievements. It is
    /// a float to match PlayerPrefs.SetFloat.
    /// </summary>
    public static float charactersBought;



    /// <summary>
    /// Runs once when the scene loads, which includes the reload done by storeLoseScreenExit. It
    /// sets first-run defaults, restores the purchase count, hides the scene's Player-tagged object
    /// and then shows the character whose StartSelection key is 1.
    /// </summary>
    void Start()
    {
        // PlayerPrefs.GetFloat returns 0 for a key that was never written, so on a fresh install
        // this branch runs once and makes regular the saved choice; on later launches
        // firstActivation reads 1 and the branch is skipped.
        if (PlayerPrefs.GetFloat("firstActivation") == 0)
        {
            PlayerPrefs.SetFloat("firstActivation", 1);
            PlayerPrefs.SetFloat("regularStartSelection", 1);
        }

        // A missing charBought key also reads as 0, so a new player starts with no purchases
        // counted.
        charactersBought = PlayerPrefs.GetFloat("charBought");


        // Needs an active Player-tagged object at this point, since the result is used without a
        // null test. It is hidden before the saved character is switched on below, so if it is
        // that same character it ends up active again.
        GameObject tempPlayer = GameObject.FindGameObjectWithTag("Player");
        tempPlayer.SetActive(false);



        // Must run before any button handler that plays the click sound.
        audSource = GetComponent<AudioSource>();

        //Determine the character, player starts with in startscreen
        if (PlayerPrefs.GetFloat("robotStartSelection") == 1)
        {
            // The chain stops at the first key equal to 1, with robot tested ahead of regular. The
            // select methods write all these keys together with one set to 1, so normally just one
            // matches; if none is 1, no character object is switched on here.
            robotPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("regularStartSelection") == 1)
        {
            regularPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("piggyStartSelection") == 1)
        {
            piggyPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pirateStartSelection") == 1)
        {
            piratePlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("chameleonStartSelection") == 1)
        {
            chameleonPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("secondRobotStartSelection") == 1)
        {
            secondRobotPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pugStartSelection") == 1)
        {
            pugPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("owlStartSelection") == 1)
        {
            owlPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("ninjaStartSelection") == 1)
        {
            ninjaPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("foxStartSelection") == 1)
        {
            foxPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pandaStartSelection") == 1)
        {
            pandaPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("hippoStartSelection") == 1)
        {
            hippoPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("polarBearStartSelection") == 1)
        {
            polarBearPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("lionStartSelection") == 1)
        {
            lionPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("bearStartSelection") == 1)
        {
            bearPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("birdStartSelection") == 1)
        {
            birdPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("sheepStartSelection") == 1)
        {
            sheepPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("huskyStartSelection") == 1)
        {
            huskyPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("tigerStartSelection") == 1)
        {
            tigerPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("catStartSelection") == 1)
        {
            catPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("monkeyStartSelection") == 1)
        {
            monkeyPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("duckStartSelection") == 1)
        {
            duckPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("penguinStartSelection") == 1)
        {
            penguinPlayerObj.SetActive(true);
        }
    }


    /// <summary>
    /// Runs each frame: reports achievement progress from charactersBought, refreshes the list of
    /// lit highlight squares used by the select methods, and raises the store tutorial prompt while
    /// its conditions hold.
    /// </summary>
    void Update()
    {
        //Achievements
        if (charactersBought >= 1)
        {
            // A progress value of 100 marks the achievement as complete. This report has no
            // PlayerPrefs guard, so it is sent on each frame while charactersBought is at least 1;
            // the result callback ignores success.
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FIRST_CHARACTER", 100, success => { });


        }
        // Bought5Chars records that the five-character report went out, so it is sent once.
        // Example: buying a fifth character moves charactersBought from 4 to 5, the next Update
        // reports and sets the flag to 1, and later frames skip this branch.
        if ((PlayerPrefs.GetFloat("Bought5Chars") == 0) && (charactersBought >= 5))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FIVE_CHARACTERS", 100, success => { });
            PlayerPrefs.SetFloat("Bought5Chars", 1);
        }
        else if ((PlayerPrefs.GetFloat("Bought10Chars") == 0) && (charactersBought >= 10))
        {
            // Because this branch is an else-if, the ten-character report waits until the
            // five-character branch no longer fires. With charactersBought at 10 and neither flag
            // set, the first frame sends the five report and sets its flag, and the following
            // frame sends this one.
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_TEN_CHARACTERS", 100, success => { });
            PlayerPrefs.SetFloat("Bought10Chars", 1);
        }

        // Searched each frame so the list follows squares switched on by storeActivate,
        // EndScreenStoreEnter and the select methods; only active objects are returned, which is
        // why the list can be used to switch off just the lit ones.
        greenSelectionsOff = GameObject.FindGameObjectsWithTag("GreenSelection");

        // All three conditions must hold: at least 50 gems, StoreActivated still 0, and the
        // tutorial screen object active. storeActivate writes StoreActivated as 1, which ends this
        // branch for good; until then the prompt is set active again on each qualifying frame.
        if (GemMasterControl.gemCount >= 50 && PlayerPrefs.GetFloat("StoreActivated") == 0 && tutorialScreen.activeSelf)
        {
            storeTutorial.SetActive(true);
            tutisOn = true;
        }


    }

    //For confirmation boxes

    public void CloseConfirmationBox()
    {
        // Hides the box and nothing else; the ConfirmationMasterController flag raised by the box
        // method is not reset here.
        confirmationBox.SetActive(false);
    }

    //Boxes for buying characers
    public void boxRobot()
    {
        // First half of a Mr Robot purchase: logs the interest, opens the confirmation box with
        // the price and raises ConfirmationMasterController.mrRobotConfirm to mark which character
        // the box refers to. No gems are touched until buyRobot.
        googleAnalytics.LogEvent("WantToBuy", "Mr Robot", "Mr Robot", 1);

        // Raises the exit-sound flag on SoundController; the gem counter turns white while the box
        // is open and goes back to black through ClosePurchaseGemBox or GemPageDeActivate.
        SoundController.exitSoundActivate = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // The price shown is a separate literal from the 2500 tested and deducted in buyRobot, so
        // a price change needs both places edited.
        confirmTextScript.GetComponent<Text>().text = "2500";
        ConfirmationMasterController.mrRobotConfirm = true;
    }

    public void buyRobot()
    {
        // Second half of the purchase. With gemCount at 2600 the test passes and 100 gems remain;
        // with 2499 the else branch plays the click sound and opens the gem purchase box, and
        // nothing is deducted or saved.
        if (GemMasterControl.gemCount >= 2500)
        {
            // The new count is saved at once so Update's achievement checks and the next session
            // see the same value.
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Mr Robot", "Mr Robot", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;

            // The balance is written to GemNumber right away; OnDisable writes it again and calls
            // PlayerPrefs.Save.
            GemMasterControl.gemCount -= 2500;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(robotGreenSelection.transform.position.x, robotGreenSelection.transform.position.y);


            // The square's transform position is passed to the main camera's ScreenToWorldPoint as
            // a screen point with depth 0, so the particles appear at the world point that camera
            // maps to the square's place on screen; Camera.main needs a camera tagged MainCamera
            // in the scene.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(robotGreenSelection.transform.position.x, robotGreenSelection.transform.position.y, 0));

            //Instantiate the 2 star particles at the character's selection square.
            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            // A purchase arms the rate-us prompt through RateUsActivation, unless ClickedRateUsBtn
            // shows the player has already pressed that button.
            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }



            //Destroy the purchased box with gems.
            Destroy(robotBox);
            // robotPurchase at 1 is what selectRobot tests, and it persists between sessions;
            // destroying the box removes it from this loaded scene.
            PlayerPrefs.SetFloat("robotPurchase", 1);
        }
        else
        {
            //Play sound effect of clicking purchase and not having enough money
            audSource.Play();

            //Activate the purchase gems box and turn the gem counter white.
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Same flow as boxRobot for Piggy at 100 gems, and it also raises BackButton.confirmationBox
    /// while the box is open.
    /// </summary>
    public void boxPiggy()
    {
        googleAnalytics.LogEvent("WantToBuy", "Piggy", "Piggy", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 100 tested in buyPiggy.
        confirmTextScript.GetComponent<Text>().text = "100";
        ConfirmationMasterController.piggyConfirm = true;
    }

    public void buyPiggy()
    {
        // With gemCount at exactly 100 the purchase succeeds and leaves 0; with 99 the else branch
        // runs instead.
        if (GemMasterControl.gemCount >= 100)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Piggy", "Piggy", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 100;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(piggyGreenSelection.transform.position.x, piggyGreenSelection.transform.position.y);


            // Particles are placed over Piggy's highlight square, converted to world space by the
            // main camera.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(piggyGreenSelection.transform.position.x, piggyGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // piggyPurchase at 1 is the key that unlocks selectPiggy.
            Destroy(piggyBox);
            PlayerPrefs.SetFloat("piggyPurchase", 1);
        }
        else
        {
            // The failure sound is the same audSource clip that the select methods use as their
            // click.
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Pirate purchase request at 2000 gems; the box flag is
    /// ConfirmationMasterController.pirateConfirm.
    /// </summary>
    public void boxPirate()
    {
        googleAnalytics.LogEvent("WantToBuy", "Pirate", "Pirate", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 2000 tested in buyPirate.
        confirmTextScript.GetComponent<Text>().text = "2000";
        ConfirmationMasterController.pirateConfirm = true;
    }

    public void buyPirate()
    {
        // A balance of 3000 passes and leaves 1000; a balance of 1999 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 2000)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Pirate", "Pirate", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 2000;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(pirateGreenSelection.transform.position.x, pirateGreenSelection.transform.position.y);


            // Particles are placed over the pirate square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(pirateGreenSelection.transform.position.x, pirateGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // piratePurchase at 1 unlocks selectPirate.
            Destroy(pirateBox);
            PlayerPrefs.SetFloat("piratePurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Chameleon purchase request at 800 gems; the box flag is chameleonConfirm.
    /// </summary>
    public void boxChameleon()
    {
        googleAnalytics.LogEvent("WantToBuy", "Chameleon", "Chameleon", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 800 tested in buyChameleon.
        confirmTextScript.GetComponent<Text>().text = "800";
        ConfirmationMasterController.chameleonConfirm = true;
    }

    public void buyChameleon()
    {
        // A balance of 1000 passes and leaves 200; the count in charactersBought rises by one
        // whatever the price.
        if (GemMasterControl.gemCount >= 800)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Chameleon", "Chameleon", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 800;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(chameleonGreenSelection.transform.position.x, chameleonGreenSelection.transform.position.y);


            // Particles are placed over the chameleon square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(chameleonGreenSelection.transform.position.x, chameleonGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // chameleonPurchase at 1 unlocks selectChameleon.
            Destroy(chameleonBox);
            PlayerPrefs.SetFloat("chameleonPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Second robot purchase request at 2500 gems, logged under the label Miss Robot, with its own
    /// flag secondRobotConfirm.
    /// </summary>
    public void boxSecondRobot()
    {
        googleAnalytics.LogEvent("WantToBuy", "Miss Robot", "Miss Robot", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 2500 tested in buySecondRobot.
        confirmTextScript.GetComponent<Text>().text = "2500";
        ConfirmationMasterController.secondRobotConfirm = true;
    }

    public void buySecondRobot()
    {
        // A balance of 5000 covers both robots: buying one leaves exactly 2500, enough for the
        // other.
        if (GemMasterControl.gemCount >= 2500)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Miss Robot", "Miss Robot", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 2500;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(secondRobotGreenSelection.transform.position.x, secondRobotGreenSelection.transform.position.y);


            // Particles are placed over the second robot's square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(secondRobotGreenSelection.transform.position.x, secondRobotGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // secondRobotPurchase at 1 unlocks selectSecondRobot, independent of robotPurchase.
            Destroy(secondRobotBox);
            PlayerPrefs.SetFloat("secondRobotPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Pug purchase request at 200 gems; the box flag is pugConfirm.
    /// </summary>
    public void boxPug()
    {
        googleAnalytics.LogEvent("WantToBuy", "Pug", "Pug", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 200 tested in buyPug.
        confirmTextScript.GetComponent<Text>().text = "200";
        ConfirmationMasterController.pugConfirm = true;
    }

    public void buyPug()
    {
        // Each successful buy adds one to charactersBought whatever the price, so this 200-gem pug
        // counts toward the five and ten achievements just as a 2500-gem robot does.
        if (GemMasterControl.gemCount >= 200)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Pug", "Pug", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 200;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(pugGreenSelection.transform.position.x, pugGreenSelection.transform.position.y);


            // Particles are placed over the pug square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(pugGreenSelection.transform.position.x, pugGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // pugPurchase at 1 unlocks selectPug.
            Destroy(pugBox);
            PlayerPrefs.SetFloat("pugPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Owl purchase request at 50 gems; the box flag is owlConfirm.
    /// </summary>
    public void boxOwl()
    {
        googleAnalytics.LogEvent("WantToBuy", "Owl", "Owl", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 50 tested in buyOwl.
        confirmTextScript.GetComponent<Text>().text = "50";
        ConfirmationMasterController.owlConfirm = true;
    }

    public void buyOwl()
    {
        // A balance of 50 passes and leaves 0; 49 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 50)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Owl", "Owl", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 50;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(owlGreenSelection.transform.position.x, owlGreenSelection.transform.position.y);


            // Particles are placed over the owl square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(owlGreenSelection.transform.position.x, owlGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // owlPurchase at 1 unlocks selectOwl.
            Destroy(owlBox);
            PlayerPrefs.SetFloat("owlPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Ninja purchase request at 2000 gems; the box flag is
    /// ConfirmationMasterController.NinjaConfirm, with a capital N unlike the other flags.
    /// </summary>
    public void boxNinja()
    {
        googleAnalytics.LogEvent("WantToBuy", "Ninja", "Ninja", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 2000 tested in buyNinja.
        confirmTextScript.GetComponent<Text>().text = "2000";
        ConfirmationMasterController.NinjaConfirm = true;
    }

    public void buyNinja()
    {
        // A balance of 2100 passes and leaves 100; 1999 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 2000)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Ninja", "Ninja", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 2000;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(ninjaGreenSelection.transform.position.x, ninjaGreenSelection.transform.position.y);


            // Particles are placed over the ninja square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(ninjaGreenSelection.transform.position.x, ninjaGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // ninjaPurchase at 1 unlocks selectNinja.
            Destroy(ninjaBox);
            PlayerPrefs.SetFloat("ninjaPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Fox purchase request at 1500 gems; the box flag is foxConfirm.
    /// </summary>
    public void boxFox()
    {
        googleAnalytics.LogEvent("WantToBuy", "Fox", "Fox", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 1500 tested in buyFox.
        confirmTextScript.GetComponent<Text>().text = "1500";
        ConfirmationMasterController.foxConfirm = true;
    }

    public void buyFox()
    {
        // A balance of 1600 passes and leaves 100; 1499 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 1500)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Fox", "Fox", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 1500;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(foxGreenSelection.transform.position.x, foxGreenSelection.transform.position.y);


            // Particles are placed over the fox square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(foxGreenSelection.transform.position.x, foxGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // foxPurchase at 1 unlocks selectFox.
            Destroy(foxBox);
            PlayerPrefs.SetFloat("foxPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Panda purchase request at 1500 gems; the box flag is pandaConfirm.
    /// </summary>
    public void boxPanda()
    {
        googleAnalytics.LogEvent("WantToBuy", "Panda", "Panda", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 1500 tested in buyPanda.
        confirmTextScript.GetComponent<Text>().text = "1500";
        ConfirmationMasterController.pandaConfirm = true;
    }

    public void buyPanda()
    {
        // A balance of 3000 passes and leaves 1500, exactly enough for one more 1500-gem
        // character.
        if (GemMasterControl.gemCount >= 1500)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Panda", "Panda", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 1500;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(pandaGreenSelection.transform.position.x, pandaGreenSelection.transform.position.y);


            // Particles are placed over the panda square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(pandaGreenSelection.transform.position.x, pandaGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // pandaPurchase at 1 unlocks selectPanda.
            Destroy(pandaBox);
            PlayerPrefs.SetFloat("pandaPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Hippo purchase request at 800 gems; the box flag is hippoConfirm.
    /// </summary>
    public void boxHippo()
    {
        googleAnalytics.LogEvent("WantToBuy", "Hippo", "Hippo", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 800 tested in buyHippo.
        confirmTextScript.GetComponent<Text>().text = "800";
        ConfirmationMasterController.hippoConfirm = true;
    }

    public void buyHippo()
    {
        // A balance of 800 passes and leaves 0; 799 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 800)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Hippo", "Hippo", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 800;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(hippoGreenSelection.transform.position.x, hippoGreenSelection.transform.position.y);


            // Particles are placed over the hippo square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(hippoGreenSelection.transform.position.x, hippoGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // hippoPurchase at 1 unlocks selectHippo.
            Destroy(hippoBox);
            PlayerPrefs.SetFloat("hippoPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Polar Bear purchase request at 400 gems, logged under the label Polar Bear; the box flag is
    /// polarBearConfirm.
    /// </summary>
    public void boxPolarBear()
    {
        googleAnalytics.LogEvent("WantToBuy", "Polar Bear", "Polar Bear", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 400 tested in buyPolarBear.
        confirmTextScript.GetComponent<Text>().text = "400";
        ConfirmationMasterController.polarBearConfirm = true;
    }

    public void buyPolarBear()
    {
        // A balance of 450 passes and leaves 50, still enough for Owl or Duck.
        if (GemMasterControl.gemCount >= 400)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Polar Bear", "Polar Bear", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 400;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(polarBearGreenSelection.transform.position.x, polarBearGreenSelection.transform.position.y);


            // Particles are placed over the polar bear square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(polarBearGreenSelection.transform.position.x, polarBearGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // polarBearPurchase at 1 unlocks selectPolarBear.
            Destroy(polarBearBox);
            PlayerPrefs.SetFloat("polarBearPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Lion purchase request at 1000 gems; the box flag is lionConfirm.
    /// </summary>
    public void boxLion()
    {
        googleAnalytics.LogEvent("WantToBuy", "Lion", "Lion", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 1000 tested in buyLion.
        confirmTextScript.GetComponent<Text>().text = "1000";
        ConfirmationMasterController.lionConfirm = true;
    }

    public void buyLion()
    {
        // A balance of 1200 passes and leaves 200; 999 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 1000)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Lion", "Lion", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 1000;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(lionGreenSelection.transform.position.x, lionGreenSelection.transform.position.y);


            // Particles are placed over the lion square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(lionGreenSelection.transform.position.x, lionGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // lionPurchase at 1 unlocks selectLion.
            Destroy(lionBox);
            PlayerPrefs.SetFloat("lionPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Bear purchase request at 200 gems; the box flag is bearConfirm.
    /// </summary>
    public void boxBear()
    {
        googleAnalytics.LogEvent("WantToBuy", "Bear", "Bear", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 200 tested in buyBear.
        confirmTextScript.GetComponent<Text>().text = "200";
        ConfirmationMasterController.bearConfirm = true;
    }

    public void buyBear()
    {
        // A balance of 250 passes and leaves 50.
        if (GemMasterControl.gemCount >= 200)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Bear", "Bear", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;

            GemMasterControl.gemCount -= 200;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(bearGreenSelection.transform.position.x, bearGreenSelection.transform.position.y);


            // Particles are placed over the bear square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(bearGreenSelection.transform.position.x, bearGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // bearPurchase at 1 unlocks selectBear; it is a separate key from polarBearPurchase.
            Destroy(bearBox);
            PlayerPrefs.SetFloat("bearPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Bird purchase request at 100 gems; the box flag is birdConfirm.
    /// </summary>
    public void boxBird()
    {
        googleAnalytics.LogEvent("WantToBuy", "Bird", "Bird", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 100 tested in buyBird.
        confirmTextScript.GetComponent<Text>().text = "100";
        ConfirmationMasterController.birdConfirm = true;
    }

    public void buyBird()
    {
        // A balance of 150 passes and leaves 50.
        if (GemMasterControl.gemCount >= 100)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Bird", "Bird", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 100;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(birdGreenSelection.transform.position.x, birdGreenSelection.transform.position.y);


            // Particles are placed over the bird square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(birdGreenSelection.transform.position.x, birdGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // birdPurchase at 1 unlocks selectBird.
            Destroy(birdBox);
            PlayerPrefs.SetFloat("birdPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Sheep purchase request at 400 gems; the box flag is sheepConfirm.
    /// </summary>
    public void boxSheep()
    {
        googleAnalytics.LogEvent("WantToBuy", "Sheep", "Sheep", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 400 tested in buySheep.
        confirmTextScript.GetComponent<Text>().text = "400";
        ConfirmationMasterController.sheepConfirm = true;
    }

    public void buySheep()
    {
        // A balance of 400 passes and leaves 0; 399 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 400)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Sheep", "Sheep", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 400;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(sheepGreenSelection.transform.position.x, sheepGreenSelection.transform.position.y);


            // Particles are placed over the sheep square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(sheepGreenSelection.transform.position.x, sheepGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // sheepPurchase at 1 unlocks selectSheep.
            Destroy(sheepBox);
            PlayerPrefs.SetFloat("sheepPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Husky purchase request at 1500 gems; the box flag is huskyConfirm.
    /// </summary>
    public void boxHusky()
    {
        googleAnalytics.LogEvent("WantToBuy", "Husky", "Husky", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 1500 tested in buyHusky.
        confirmTextScript.GetComponent<Text>().text = "1500";
        ConfirmationMasterController.huskyConfirm = true;
    }

    public void buyHusky()
    {
        // A balance of 2000 passes and leaves 500.
        if (GemMasterControl.gemCount >= 1500)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Husky", "Husky", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 1500;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(huskyGreenSelection.transform.position.x, huskyGreenSelection.transform.position.y);


            // Particles are placed over the husky square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(huskyGreenSelection.transform.position.x, huskyGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // huskyPurchase at 1 unlocks selectHusky.
            Destroy(huskyBox);
            PlayerPrefs.SetFloat("huskyPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Tiger purchase request at 800 gems; the box flag is tigerConfirm.
    /// </summary>
    public void boxTiger()
    {
        googleAnalytics.LogEvent("WantToBuy", "Tiger", "Tiger", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 800 tested in buyTiger.
        confirmTextScript.GetComponent<Text>().text = "800";
        ConfirmationMasterController.tigerConfirm = true;
    }

    public void buyTiger()
    {
        // A balance of 900 passes and leaves 100.
        if (GemMasterControl.gemCount >= 800)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Tiger", "Tiger", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 800;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(tigerGreenSelection.transform.position.x, tigerGreenSelection.transform.position.y);


            // Particles are placed over the tiger square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(tigerGreenSelection.transform.position.x, tigerGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // tigerPurchase at 1 unlocks selectTiger.
            Destroy(tigerBox);
            PlayerPrefs.SetFloat("tigerPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Cat purchase request at 200 gems; the box flag is catConfirm.
    /// </summary>
    public void boxCat()
    {
        googleAnalytics.LogEvent("WantToBuy", "Cat", "Cat", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 200 tested in buyCat.
        confirmTextScript.GetComponent<Text>().text = "200";
        ConfirmationMasterController.catConfirm = true;
    }

    public void buyCat()
    {
        // A balance of 200 passes and leaves 0; 199 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 200)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Cat", "Cat", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;

            GemMasterControl.gemCount -= 200;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);


            Vector3 explosionPos = new Vector3(catGreenSelection.transform.position.x, catGreenSelection.transform.position.y);


            // Particles are placed over the cat square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(catGreenSelection.transform.position.x, catGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // catPurchase at 1 unlocks selectCat.
            Destroy(catBox);
            PlayerPrefs.SetFloat("catPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Monkey purchase request at 1000 gems; the box flag is monkeyConfirm.
    /// </summary>
    public void boxMonkey()
    {
        googleAnalytics.LogEvent("WantToBuy", "Monkey", "Monkey", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 1000 tested in buyMonkey.
        confirmTextScript.GetComponent<Text>().text = "1000";
        ConfirmationMasterController.monkeyConfirm = true;
    }

    public void buyMonkey()
    {
        // A balance of 1050 passes and leaves 50.
        if (GemMasterControl.gemCount >= 1000)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Monkey", "Monkey", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;
            
            GemMasterControl.gemCount -= 1000;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(monkeyGreenSelection.transform.position.x, monkeyGreenSelection.transform.position.y);


            // Particles are placed over the monkey square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(monkeyGreenSelection.transform.position.x, monkeyGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // monkeyPurchase at 1 unlocks selectMonkey.
            Destroy(monkeyBox);
            PlayerPrefs.SetFloat("monkeyPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Duck purchase request at 50 gems; the box flag is duckConfirm.
    /// </summary>
    public void boxDuck()
    {
        googleAnalytics.LogEvent("WantToBuy", "Duck", "Duck", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 50 tested in buyDuck.
        confirmTextScript.GetComponent<Text>().text = "50";
        ConfirmationMasterController.duckConfirm = true;
    }

    public void buyDuck()
    {
        // A balance of 100 passes and leaves 50, enough to buy Owl next.
        if (GemMasterControl.gemCount >= 50)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Duck", "Duck", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;

            GemMasterControl.gemCount -= 50;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(duckGreenSelection.transform.position.x, duckGreenSelection.transform.position.y);


            // Particles are placed over the duck square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(duckGreenSelection.transform.position.x, duckGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // duckPurchase at 1 unlocks selectDuck.
            Destroy(duckBox);
            PlayerPrefs.SetFloat("duckPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Penguin purchase request at 1000 gems; the box flag is penguinConfirm.
    /// </summary>
    public void boxPenguin()
    {
        googleAnalytics.LogEvent("WantToBuy", "Penguin", "Penguin", 1);

        SoundController.exitSoundActivate = true;
        BackButton.confirmationBox = true;
        confirmationBox.SetActive(true);
        gemCounter.text.color = Color.white;
        // Must match the 1000 tested in buyPenguin.
        confirmTextScript.GetComponent<Text>().text = "1000";
        ConfirmationMasterController.penguinConfirm = true;
    }

    public void buyPenguin()
    {
        // A balance of 1000 passes and leaves 0; 999 opens the gem purchase box.
        if (GemMasterControl.gemCount >= 1000)
        {
            charactersBought++;
            PlayerPrefs.SetFloat("charBought", charactersBought);

            googleAnalytics.LogEvent("StoreBought", "Penguin", "Penguin", 1);

            //Activate sound
            SoundController.characterBuyActivate = true;

            GemMasterControl.gemCount -= 1000;
            PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);

            Vector3 explosionPos = new Vector3(penguinGreenSelection.transform.position.x, penguinGreenSelection.transform.position.y);


            // Particles are placed over the penguin square in world space.
            explosionPos = Camera.main.ScreenToWorldPoint(new Vector3(penguinGreenSelection.transform.position.x, penguinGreenSelection.transform.position.y, 0));

            Instantiate(redStoreParticleExplosion, explosionPos, Quaternion.identity);
            Instantiate(blueStoreParticleExplosion, explosionPos, Quaternion.identity);

            if (PlayerPrefs.GetFloat("ClickedRateUsBtn") == 0)
            {
                PlayerPrefs.SetFloat("RateUsActivation", 1);
            }

            // penguinPurchase at 1 unlocks selectPenguin.
            Destroy(penguinBox);
            PlayerPrefs.SetFloat("penguinPurchase", 1);
        }
        else
        {
            audSource.Play();
            purchaseGemsBox.SetActive(true);
            gemCounter.text.color = Color.white;
        }
    }

    /// <summary>
    /// Regular needs no purchase, so unlike the other select methods this one has no purchase-key
    /// test and always goes ahead.
    /// </summary>
    public void selectRegular()
    {
        // Click sound from the AudioSource fetched in Start.
        audSource.Play();


        // Switches off the squares that were lit at the last Update and then lights regular's, so
        // after the call a single square is lit.
        foreach (GameObject greenSquares in greenSelectionsOff)
        {
            greenSquares.SetActive(false);
        }

        regularGreenSelection.SetActive(true);

        // The coroutine starts before the bools and keys below are set; this works because both
        // coroutines wait 0.35 seconds before reading the bools. playerDied picks the path: a
        // plain return to the main screen, or a scene reload after a death.
        if (!MasterController.playerDied)
        {
            StartCoroutine(storeExit());
        } else
        {
            StartCoroutine(storeLoseScreenExit());
        }

        //Player select bools
        regularPlayer = true;
        // Only regularPlayer is true after this block, which is what storeExit and
        // storeLoseScreenExit test first.
        piggyPlayer = false;
        robotPlayer = false;
        piratePlayer = false;
        secondRobotPlayer = false;
        chameleonPlayer = false;
        pugPlayer = false;
        owlPlayer = false;
        ninjaPlayer = false;
        foxPlayer = false;
        pandaPlayer = false;
        hippoPlayer = false;
        polarBearPlayer = false;
        lionPlayer = false;
        bearPlayer = false;
        birdPlayer = false;
        sheepPlayer = false;
        huskyPlayer = false;
        tigerPlayer = false;
        catPlayer = false;
        monkeyPlayer = false;
        duckPlayer = false;
        penguinPlayer = false;

        // These writes are what Start, storeActivate, EndScreenStoreEnter and StoreDeactivate
        // read, so the choice survives both the reload and a restart of the app.
        PlayerPrefs.SetFloat("robotStartSelection", 0);
        PlayerPrefs.SetFloat("regularStartSelection", 1);
        PlayerPrefs.SetFloat("piggyStartSelection", 0);
        PlayerPrefs.SetFloat("pirateStartSelection", 0);
        PlayerPrefs.SetFloat("chameleonStartSelection", 0);
        PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
        PlayerPrefs.SetFloat("pugStartSelection", 0);
        PlayerPrefs.SetFloat("owlStartSelection", 0);
        PlayerPrefs.SetFloat("ninjaStartSelection", 0);
        PlayerPrefs.SetFloat("foxStartSelection", 0);
        PlayerPrefs.SetFloat("pandaStartSelection", 0);
        PlayerPrefs.SetFloat("hippoStartSelection", 0);
        PlayerPrefs.SetFloat("polarBearStartSelection", 0);
        PlayerPrefs.SetFloat("lionStartSelection", 0);
        PlayerPrefs.SetFloat("bearStartSelection", 0);
        PlayerPrefs.SetFloat("birdStartSelection", 0);
        PlayerPrefs.SetFloat("sheepStartSelection", 0);
        PlayerPrefs.SetFloat("huskyStartSelection", 0);
        PlayerPrefs.SetFloat("tigerStartSelection", 0);
        PlayerPrefs.SetFloat("catStartSelection", 0);
        PlayerPrefs.SetFloat("monkeyStartSelection", 0);
        PlayerPrefs.SetFloat("duckStartSelection", 0);
        PlayerPrefs.SetFloat("penguinStartSelection", 0);
    }

    /// <summary>
    /// Does nothing at all, not even the click sound, until piggyPurchase is 1.
    /// </summary>
    public void selectPiggy()
    {
        if (PlayerPrefs.GetFloat("piggyPurchase") == 1)
        {
            audSource.Play();


            // The list comes from the latest Update, so it holds the squares lit in that frame.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            piggyGreenSelection.SetActive(true);

            // storeExit is taken while playerDied is false, storeLoseScreenExit after a death;
            // either waits 0.35 seconds before reading piggyPlayer.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = true;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;


            // piggyStartSelection becomes the single key at 1; the rest are written as 0 so the
            // robot-first chains elsewhere cannot stop on an older choice.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 1);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);
        }
    }

    /// <summary>
    /// Silent and without effect until robotPurchase is 1, which buyRobot writes.
    /// </summary>
    public void selectRobot()
    {
        if (PlayerPrefs.GetFloat("robotPurchase") == 1)
        {
            audSource.Play();


            // Clears the lit squares found by the last Update before the robot square is lit.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            robotGreenSelection.SetActive(true);

            // Both coroutines read robotPlayer after their 0.35-second wait, by which time this
            // method has set it.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = true;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // robotStartSelection at 1 is found first by the if-else chains in Start and the store
            // open and close methods.
            PlayerPrefs.SetFloat("robotStartSelection", 1);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);
        }
    }

    /// <summary>
    /// Without effect and without sound until piratePurchase is 1.
    /// </summary>
    public void selectPirate()
    {
        if (PlayerPrefs.GetFloat("piratePurchase") == 1)
        {
            audSource.Play();


            // Clears the previously lit squares, then the pirate square is lit.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            pirateGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = true;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes pirateStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 1);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Without effect and without sound until chameleonPurchase is 1.
    /// </summary>
    public void selectChameleon()
    {
        if (PlayerPrefs.GetFloat("chameleonPurchase") == 1)
        {
            audSource.Play();


            // Clears the previously lit squares, then the chameleon square is lit.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            chameleonGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = true;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes chameleonStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 1);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Without effect and without sound until secondRobotPurchase is 1; owning Mr Robot does not
    /// count.
    /// </summary>
    public void selectSecondRobot()
    {
        if (PlayerPrefs.GetFloat("secondRobotPurchase") == 1)
        {
            audSource.Play();


            // Clears the previously lit squares, then the second robot square is lit.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            secondRobotGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = true;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes secondRobotStartSelection as 1; robotStartSelection is set to 0 here so the
            // robot-first chains do not show Mr Robot instead.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 1);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Without effect and without sound until pugPurchase is 1.
    /// </summary>
    public void selectPug()
    {
        if (PlayerPrefs.GetFloat("pugPurchase") == 1)
        {
            audSource.Play();


            // Clears the previously lit squares, then the pug square is lit.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            pugGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = true;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes pugStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 1);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// From here on the select methods play the click sound before the purchase test, so tapping a
    /// locked owl still clicks while nothing else changes.
    /// </summary>
    public void selectOwl()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("owlPurchase") == 1)
        {
            // Runs only after owlPurchase is 1; clears the previously lit squares before lighting
            // the owl square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            owlGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = true;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes owlStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 1);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test, as in selectOwl.
    /// </summary>
    public void selectNinja()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("ninjaPurchase") == 1)
        {
            // Runs only after ninjaPurchase is 1; clears the previously lit squares before
            // lighting the ninja square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            ninjaGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = true;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes ninjaStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 1);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked fox only clicks.
    /// </summary>
    public void selectFox()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("foxPurchase") == 1)
        {
            // Runs only after foxPurchase is 1; clears the previously lit squares before lighting
            // the fox square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            foxGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = true;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes foxStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 1);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked panda only clicks.
    /// </summary>
    public void selectPanda()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("pandaPurchase") == 1)
        {
            // Runs only after pandaPurchase is 1; clears the previously lit squares before
            // lighting the panda square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            pandaGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = true;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes pandaStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 1);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked hippo only clicks.
    /// </summary>
    public void selectHippo()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("hippoPurchase") == 1)
        {
            // Runs only after hippoPurchase is 1; clears the previously lit squares before
            // lighting the hippo square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            hippoGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = true;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes hippoStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 1);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked polar bear only clicks.
    /// </summary>
    public void selectPolarBear()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("polarBearPurchase") == 1)
        {
            // Runs only after polarBearPurchase is 1; clears the previously lit squares before
            // lighting the polar bear square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            polarBearGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = true;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes polarBearStartSelection as 1 and bearStartSelection, like every other key, as
            // 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 1);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked lion only clicks.
    /// </summary>
    public void selectLion()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("lionPurchase") == 1)
        {
            // Runs only after lionPurchase is 1; clears the previously lit squares before lighting
            // the lion square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            lionGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = true;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes lionStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 1);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked bear only clicks.
    /// </summary>
    public void selectBear()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("bearPurchase") == 1)
        {
            // Runs only after bearPurchase is 1; clears the previously lit squares before lighting
            // the bear square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            bearGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = true;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes bearStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 1);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked bird only clicks.
    /// </summary>
    public void selectBird()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("birdPurchase") == 1)
        {
            // Runs only after birdPurchase is 1; clears the previously lit squares before lighting
            // the bird square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            birdGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = true;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes birdStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 1);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked sheep only clicks.
    /// </summary>
    public void selectSheep()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("sheepPurchase") == 1)
        {
            // Runs only after sheepPurchase is 1; clears the previously lit squares before
            // lighting the sheep square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            sheepGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = true;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes sheepStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 1);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked husky only clicks.
    /// </summary>
    public void selectHusky()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("huskyPurchase") == 1)
        {
            // Runs only after huskyPurchase is 1; clears the previously lit squares before
            // lighting the husky square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            huskyGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = true;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes huskyStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 1);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked tiger only clicks.
    /// </summary>
    public void selectTiger()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("tigerPurchase") == 1)
        {
            // Runs only after tigerPurchase is 1; clears the previously lit squares before
            // lighting the tiger square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            tigerGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = true;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes tigerStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 1);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked cat only clicks.
    /// </summary>
    public void selectCat()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("catPurchase") == 1)
        {
            // Runs only after catPurchase is 1; clears the previously lit squares before lighting
            // the cat square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            catGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = true;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes catStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 1);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked monkey only clicks.
    /// </summary>
    public void selectMonkey()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("monkeyPurchase") == 1)
        {
            // Runs only after monkeyPurchase is 1; clears the previously lit squares before
            // lighting the monkey square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            monkeyGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = true;
            duckPlayer = false;
            penguinPlayer = false;

            // Writes monkeyStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 1);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);
        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked duck only clicks.
    /// </summary>
    public void selectDuck()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("duckPurchase") == 1)
        {
            // Runs only after duckPurchase is 1; clears the previously lit squares before lighting
            // the duck square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            duckGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = true;
            penguinPlayer = false;

            // Writes duckStartSelection as 1 and every other StartSelection key as 0.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 1);
            PlayerPrefs.SetFloat("penguinStartSelection", 0);

        }
    }

    /// <summary>
    /// Click sound first, then the purchase test; a locked penguin only clicks.
    /// </summary>
    public void selectPenguin()
    {
        audSource.Play();

        if (PlayerPrefs.GetFloat("penguinPurchase") == 1)
        {
            // Runs only after penguinPurchase is 1; clears the previously lit squares before
            // lighting the penguin square.
            foreach (GameObject greenSquares in greenSelectionsOff)
            {
                greenSquares.SetActive(false);
            }

            penguinGreenSelection.SetActive(true);

            // Picks the exit coroutine from playerDied.
            if (!MasterController.playerDied)
            {
                StartCoroutine(storeExit());
            }
            else
            {
                StartCoroutine(storeLoseScreenExit());
            }

            //Player select bools
            regularPlayer = false;
            piggyPlayer = false;
            robotPlayer = false;
            piratePlayer = false;
            secondRobotPlayer = false;
            chameleonPlayer = false;
            pugPlayer = false;
            owlPlayer = false;
            ninjaPlayer = false;
            foxPlayer = false;
            pandaPlayer = false;
            hippoPlayer = false;
            polarBearPlayer = false;
            lionPlayer = false;
            bearPlayer = false;
            birdPlayer = false;
            sheepPlayer = false;
            huskyPlayer = false;
            tigerPlayer = false;
            catPlayer = false;
            monkeyPlayer = false;
            duckPlayer = false;
            penguinPlayer = true;

            // Writes penguinStartSelection as 1; penguin is last in the robot-first chains, so
            // this key is read only when every earlier key is 0, which these writes ensure.
            PlayerPrefs.SetFloat("robotStartSelection", 0);
            PlayerPrefs.SetFloat("regularStartSelection", 0);
            PlayerPrefs.SetFloat("piggyStartSelection", 0);
            PlayerPrefs.SetFloat("pirateStartSelection", 0);
            PlayerPrefs.SetFloat("chameleonStartSelection", 0);
            PlayerPrefs.SetFloat("secondRobotStartSelection", 0);
            PlayerPrefs.SetFloat("pugStartSelection", 0);
            PlayerPrefs.SetFloat("owlStartSelection", 0);
            PlayerPrefs.SetFloat("ninjaStartSelection", 0);
            PlayerPrefs.SetFloat("foxStartSelection", 0);
            PlayerPrefs.SetFloat("pandaStartSelection", 0);
            PlayerPrefs.SetFloat("hippoStartSelection", 0);
            PlayerPrefs.SetFloat("polarBearStartSelection", 0);
            PlayerPrefs.SetFloat("lionStartSelection", 0);
            PlayerPrefs.SetFloat("bearStartSelection", 0);
            PlayerPrefs.SetFloat("birdStartSelection", 0);
            PlayerPrefs.SetFloat("sheepStartSelection", 0);
            PlayerPrefs.SetFloat("huskyStartSelection", 0);
            PlayerPrefs.SetFloat("tigerStartSelection", 0);
            PlayerPrefs.SetFloat("catStartSelection", 0);
            PlayerPrefs.SetFloat("monkeyStartSelection", 0);
            PlayerPrefs.SetFloat("duckStartSelection", 0);
            PlayerPrefs.SetFloat("penguinStartSelection", 1);

        }
    }

    /// <summary>
    /// Return path to the main screen when the player has not died. It reads the static character
    /// bools, not the StartSelection keys, so it depends on the calling select method having set
    /// them.
    /// </summary>
    IEnumerator storeExit()
    {

        // The caller sets the bools and keys after StartCoroutine returns; waiting 0.35 seconds
        // puts those writes in place before they are read below.
        yield return new WaitForSeconds(0.35f);

        // Re-enables the hit zone that storeActivate switched off.
        tutorialHitZone.SetActive(true);

        // Swaps the store title and banner back to the main-screen gem counter and score, undoing
        // storeActivate.
        storeTopText.SetActive(false);
        storeTopBanner.SetActive(false);
        originalGemCounter.SetActive(true);
        regularMiddleScore.SetActive(true);


        tutorialObj.SetActive(true);
        storeBtn.SetActive(true);
        gemDoublerBtn.SetActive(true);
        regularMiddleScore.SetActive(true);
        storeMenu.SetActive(false);

        // The first true bool wins, starting with regular; since a select method leaves one bool
        // true, one character is switched on. Nothing is switched off here, because the store
        // entry methods already hid the Player-tagged objects.
        if (regularPlayer)
        {
            regularPlayerObj.SetActive(true);
        } else if (piggyPlayer)
        {
            piggyPlayerObj.SetActive(true);
        } else if (robotPlayer)
        {
            robotPlayerObj.SetActive(true);
        } else if (piratePlayer)
        {
            piratePlayerObj.SetActive(true);
        } else if (chameleonPlayer)
        {
            chameleonPlayerObj.SetActive(true);
        } else if (secondRobotPlayer)
        {
            secondRobotPlayerObj.SetActive(true);
        } else if (pugPlayer)
        {
            pugPlayerObj.SetActive(true);
        } else if (owlPlayer)
        {
            owlPlayerObj.SetActive(true);
        } else if (ninjaPlayer)
        {
            ninjaPlayerObj.SetActive(true);
        } else if (foxPlayer)
        {
            foxPlayerObj.SetActive(true);
        } else if (pandaPlayer)
        {
            pandaPlayerObj.SetActive(true);
        } else if (hippoPlayer)
        {
            hippoPlayerObj.SetActive(true);
        } else if (polarBearPlayer)
        {
            polarBearPlayerObj.SetActive(true);
        } else if (lionPlayer)
        {
            lionPlayerObj.SetActive(true);
        } else if (bearPlayer)
        {
            bearPlayerObj.SetActive(true);
        } else if (birdPlayer)
        {
            birdPlayerObj.SetActive(true);
        } else if (sheepPlayer)
        {
            sheepPlayerObj.SetActive(true);
        } else if (huskyPlayer)
        {
            huskyPlayerObj.SetActive(true);
        } else if (tigerPlayer)
        {
            tigerPlayerObj.SetActive(true);
        } else if (catPlayer)
        {
            catPlayerObj.SetActive(true);
        } else if (monkeyPlayer)
        {
            monkeyPlayerObj.SetActive(true);
        } else if (duckPlayer)
        {
            duckPlayerObj.SetActive(true);
        } else if (penguinPlayer)
        {
            penguinPlayerObj.SetActive(true);
        }

        // The camera is restarted last, once the chosen character is active.
        mainCamScript.RestartCamera();
    }

    /// <summary>
    /// Return path after a death: waits like storeExit, reloads the active scene by its build
    /// index, and resets the static flags that the fresh scene reads.
    /// </summary>
    IEnumerator storeLoseScreenExit()
    {
        yield return new WaitForSeconds(0.35f);

        // Takes effect only until the reload replaces this scene's objects.
        tutorialHitZone.SetActive(true);

        // LoadScene swaps the scene on a later frame, so the lines after it still run against the
        // current scene's objects; static fields outlive the reload, which is why the
        // MasterController, ButtonMain and Player flags are set here.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        storeTopText.SetActive(false);
        // Clearing playerDied sends the next store exit through storeExit and StoreDeactivate's
        // normal branch instead of another reload.
        MasterController.gameStartActivation = false;
        MasterController.playerDied = false;
        ButtonMain.playAgainActivation = true;
        btnScript.highScoreCorner.SetActive(true);
        Player.canPress = false;
        Player.canPress = true;
        MasterController.highPopSndActivate = false;

        // These activations act on objects the reload is about to replace; in the new scene Start
        // shows the character from the StartSelection keys, which the select method has written by
        // the time this runs.
        if (regularPlayer)
        {
            regularPlayerObj.SetActive(true);
        } else if (piggyPlayer)
        {
            piggyPlayerObj.SetActive(true);
        } else if (robotPlayer)
        {
            robotPlayerObj.SetActive(true);
        } else if (piratePlayer)
        {
            piratePlayerObj.SetActive(true);
        } else if (chameleonPlayer)
        {
            chameleonPlayerObj.SetActive(true);
        } else if (secondRobotPlayer)
        {
            secondRobotPlayerObj.SetActive(true);
        } else if (pugPlayer)
        {
            pugPlayerObj.SetActive(true);
        } else if (owlPlayer)
        {
            owlPlayerObj.SetActive(true);
        } else if (ninjaPlayer)
        {
            ninjaPlayerObj.SetActive(true);
        } else if (foxPlayer)
        {
            foxPlayerObj.SetActive(true);
        } else if (pandaPlayer)
        {
            pandaPlayerObj.SetActive(true);
        } else if (hippoPlayer)
        {
            hippoPlayerObj.SetActive(true);
        } else if (polarBearPlayer)
        {
            polarBearPlayerObj.SetActive(true);
        } else if (lionPlayer)
        {
            lionPlayerObj.SetActive(true);
        } else if (bearPlayer)
        {
            bearPlayerObj.SetActive(true);
        } else if (birdPlayer)
        {
            birdPlayerObj.SetActive(true);
        } else if (sheepPlayer)
        {
            sheepPlayerObj.SetActive(true);
        } else if (huskyPlayer)
        {
            huskyPlayerObj.SetActive(true);
        } else if (tigerPlayer)
        {
            tigerPlayerObj.SetActive(true);
        } else if (catPlayer)
        {
            catPlayerObj.SetActive(true);
        } else if (monkeyPlayer)
        {
            monkeyPlayerObj.SetActive(true);
        } else if (duckPlayer)
        {
            duckPlayerObj.SetActive(true);
        } else if (penguinPlayer)
        {
            penguinPlayerObj.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the store from the lose screen: hides the lose menu and the characters, shows the
    /// store panel and banner, and lights the square of the saved character.
    /// </summary>
    public void EndScreenStoreEnter()
    {
        // Collected before anything is switched off, since the tag search returns only active
        // objects.
        playerObj = GameObject.FindGameObjectsWithTag("Player");
        loseScreenMenu.SetActive(false);
        storeMenu.SetActive(true);
        regularMiddleScore.SetActive(false);
        storeTopBanner.SetActive(true);
        originalGemCounter.SetActive(false);
        // Hides all the Player-tagged objects found above while the store is shown.
        foreach (GameObject player in playerObj)
        {
            player.SetActive(false);
        }
        // Needs one GreenSelection-tagged object active here, as the result is used without a null
        // test; only that one square is switched off before the saved choice is lit.
        GameObject greenSelectionObj = GameObject.FindGameObjectWithTag("GreenSelection");
        greenSelectionObj.SetActive(false);

        // Same robot-first order as Start, so the lit square matches the character Start would
        // show.
        if (PlayerPrefs.GetFloat("robotStartSelection") == 1)
        {
            robotGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("regularStartSelection") == 1)
        {
            regularGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("piggyStartSelection") == 1)
        {
            piggyGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pirateStartSelection") == 1)
        {
            pirateGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("chameleonStartSelection") == 1)
        {
            chameleonGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("secondRobotStartSelection") == 1)
        {
            secondRobotGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pugStartSelection") == 1)
        {
            pugGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("owlStartSelection") == 1)
        {
            owlGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("ninjaStartSelection") == 1)
        {
            ninjaGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("foxStartSelection") == 1)
        {
            foxGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pandaStartSelection") == 1)
        {
            pandaGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("hippoStartSelection") == 1)
        {
            hippoGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("polarBearStartSelection") == 1)
        {
            polarBearGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("lionStartSelection") == 1)
        {
            lionGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("bearStartSelection") == 1)
        {
            bearGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("birdStartSelection") == 1)
        {
            birdGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("sheepStartSelection") == 1)
        {
            sheepGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("huskyStartSelection") == 1)
        {
            huskyGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("tigerStartSelection") == 1)
        {
            tigerGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("catStartSelection") == 1)
        {
            catGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("monkeyStartSelection") == 1)
        {
            monkeyGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("duckStartSelection") == 1)
        {
            duckGreenSelection.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("penguinStartSelection") == 1)
        {
            penguinGreenSelection.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the store from the main screen. It logs the visit, records that the store has been
    /// opened, closes the tutorial prompt if it is up, swaps the main-screen UI for the store UI,
    /// lights the saved character's square and hides the characters.
    /// </summary>
    public void storeActivate()
    {
        // Switched back on by the exit coroutines and by StoreDeactivate.
        tutorialHitZone.SetActive(false);

        //Analytics
        googleAnalytics.LogEvent("Store", "Store", "Store", 1);
        // Logged as a screen view in addition to the Store event above.
        googleAnalytics.LogScreen("Main Store");
        
        // Once this key is 1, Update stops raising the store tutorial prompt.
        PlayerPrefs.SetFloat("StoreActivated", 1);
        // Hides the prompt only if Update had raised it; otherwise it is already inactive.
        if(tutisOn)
        {
            storeTutorial.SetActive(false);
            tutisOn = false;
        }
        
        // Raised while the store is open and cleared by StoreDeactivate.
        BackButton.tutorialStore = true;
        audSource.Play();

        // Collected before the UI changes; these objects are switched off at the end of the
        // method.
        playerObj = GameObject.FindGameObjectsWithTag("Player");
        storeMenu.SetActive(true);
        mainMenu.SetActive(false);
        tutorialObj.SetActive(false);
        storeTopBanner.SetActive(true);
        originalGemCounter.SetActive(false);
        storeBtn.SetActive(false);
        gemDoublerBtn.SetActive(false);
        regularMiddleScore.SetActive(false);
        storeTopText.SetActive(true);
        // Needs one GreenSelection-tagged object active here, as the result is used without a null
        // test; that square is switched off before the saved one is lit.
        GameObject greenSelectionObj = GameObject.FindGameObjectWithTag("GreenSelection");
        greenSelectionObj.SetActive(false);

        // Robot-first order, as in Start and EndScreenStoreEnter.
        if (PlayerPrefs.GetFloat("robotStartSelection") == 1)
        {
            robotGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("regularStartSelection") == 1)
        {
            regularGreenSelection.SetActive(true);
        } else if  (PlayerPrefs.GetFloat("piggyStartSelection") == 1)
        {
            piggyGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("pirateStartSelection") == 1)
        {
            pirateGreenSelection.SetActive(true);
        } else if  (PlayerPrefs.GetFloat("chameleonStartSelection") == 1)
        {
            chameleonGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("secondRobotStartSelection") == 1)
        {
            secondRobotGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("pugStartSelection") == 1)
        {
            pugGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("owlStartSelection") == 1)
        {
            owlGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("ninjaStartSelection") == 1)
        {
            ninjaGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("foxStartSelection") == 1)
        {
            foxGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("pandaStartSelection") == 1)
        {
            pandaGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("hippoStartSelection") == 1)
        {
            hippoGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("polarBearStartSelection") == 1)
        {
            polarBearGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("lionStartSelection") == 1)
        {
            lionGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("bearStartSelection") == 1)
        {
            bearGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("birdStartSelection") == 1)
        {
            birdGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("sheepStartSelection") == 1)
        {
            sheepGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("huskyStartSelection") == 1)
        {
            huskyGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("tigerStartSelection") == 1)
        {
            tigerGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("catStartSelection") == 1)
        {
            catGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("monkeyStartSelection") == 1)
        {
            monkeyGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("duckStartSelection") == 1)
        {
            duckGreenSelection.SetActive(true);
        } else if (PlayerPrefs.GetFloat("penguinStartSelection") == 1)
        {
            penguinGreenSelection.SetActive(true);
        }

        // The characters are hidden last, after the store panel and the lit square are set up.
        foreach (GameObject player in playerObj)
        {
            player.SetActive(false);
        }
    }

    /// <summary>
    /// Leaves the store without choosing a character. It restores the hit zone and the click sound
    /// first, then either hands off to the reload path after a death or restores the main-screen UI
    /// and the saved character.
    /// </summary>
    public void StoreDeactivate()
    {
        // Both branches below need the hit zone back, so it is restored before the death test.
        tutorialHitZone.SetActive(true);
        BackButton.tutorialStore = false;
        audSource.Play();
        // After a death the store closes the way the select methods do, by reloading the scene.
        if (MasterController.playerDied)
        {
            StartCoroutine(storeLoseScreenExit());
            return;
        }
        // Same main-screen UI as storeExit restores, applied without the 0.35-second wait.
        storeTopBanner.SetActive(false);
        originalGemCounter.SetActive(true);
        regularMiddleScore.SetActive(true);


        tutorialObj.SetActive(true);

        storeBtn.SetActive(true);
        gemDoublerBtn.SetActive(true);
        regularMiddleScore.SetActive(true);
        storeMenu.SetActive(false);
        storeTopText.SetActive(false);


        // Unlike storeExit, this picks the character from the StartSelection keys rather than the
        // static bools; select methods write both together, so they agree after a selection.
        if (PlayerPrefs.GetFloat("robotStartSelection") == 1)
        {
            robotPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("regularStartSelection") == 1)
        {
            regularPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("piggyStartSelection") == 1)
        {
            piggyPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pirateStartSelection") == 1)
        {
            piratePlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("chameleonStartSelection") == 1)
        {
            chameleonPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("secondRobotStartSelection") == 1)
        {
            secondRobotPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pugStartSelection") == 1)
        {
            pugPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("owlStartSelection") == 1)
        {
            owlPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("ninjaStartSelection") == 1)
        {
            ninjaPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("foxStartSelection") == 1)
        {
            foxPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("pandaStartSelection") == 1)
        {
            pandaPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("hippoStartSelection") == 1)
        {
            hippoPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("polarBearStartSelection") == 1)
        {
            polarBearPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("lionStartSelection") == 1)
        {
            lionPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("bearStartSelection") == 1)
        {
            bearPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("birdStartSelection") == 1)
        {
            birdPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("sheepStartSelection") == 1)
        {
            sheepPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("huskyStartSelection") == 1)
        {
            huskyPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("tigerStartSelection") == 1)
        {
            tigerPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("catStartSelection") == 1)
        {
            catPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("monkeyStartSelection") == 1)
        {
            monkeyPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("duckStartSelection") == 1)
        {
            duckPlayerObj.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("penguinStartSelection") == 1)
        {
            penguinPlayerObj.SetActive(true);
        }
    }

    /// <summary>
    /// Counterpart to the not-enough-gems branch of the buy methods: hides the box and returns the
    /// counter text to black.
    /// </summary>
    public void ClosePurchaseGemBox()
    {
        purchaseGemsBox.SetActive(false);
        gemCounter.text.color = Color.black;
    }

    /// <summary>
    /// Unity calls this when the component is disabled or its object destroyed, which includes the
    /// scene being replaced by LoadScene, so the balance is written and PlayerPrefs.Save flushes it
    /// to disk at that point.
    /// </summary>
    void OnDisable()
    {
        PlayerPrefs.SetFloat("GemNumber", GemMasterControl.gemCount);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Switches from the store or the not-enough-gems box to the gem page, showing the main-screen
    /// gem counter in place of the store banner.
    /// </summary>
    public void GemPageActivate()
    {
        purchaseGemsBox.SetActive(false);
        storeTopBanner.SetActive(false);
        storeMenu.SetActive(false);
        originalGemCounter.SetActive(true);

        // Shown last, after the store panel and banner are hidden.
        gemPageGroup.SetActive(true);
    }

    /// <summary>
    /// Returns from the gem page to the store panel and banner and resets the counter text to
    /// black, as ClosePurchaseGemBox does.
    /// </summary>
    public void GemPageDeActivate()
    {
        gemPageGroup.SetActive(false);
        storeTopBanner.SetActive(true);
        storeMenu.SetActive(true);
        originalGemCounter.SetActive(false);
        gemCounter.text.color = Color.black;
    }

    /// <summary>
    /// Opens the gem doubler confirmation; nothing is deducted or unlocked here.
    /// </summary>
    public void BuyGemDoubler()
    {
        // Runs only while ActivateGemDouble is 0, its value before the key has ever been written;
        // once the key is set to anything else the button does nothing.
        if(PlayerPrefs.GetFloat("ActivateGemDouble") == 0)
        {
            googleAnalytics.LogEvent("WantToBuy", "Gem Doubler", "Gem Doubler", 1);
            googleAnalytics.LogScreen("WantToBuy Gem Doubler");

            // Raises SoundController's exit-sound flag, as the character box methods do.
            SoundController.exitSoundActivate = true;
            gemdoublerConfirmation.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the gem doubler confirmation without buying and logs the decline.
    /// </summary>
    public void DeactivateGemDoublerConfirmation()
    {
        googleAnalytics.LogEvent("Decline", "Gem Doubler", "Gem Doubler", 1);

        // Raises SoundController's pitch-down flag before the panel is hidden.
        SoundController.pitchDownSndActivate = true;
        gemdoublerConfirmation.SetActive(false);
    }
    


}
