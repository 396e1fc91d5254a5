/*
 * Drives a run of the game by polling static flags that other scripts set, reacting to each once
 * per frame in Update. It plays the petal sound, spawns a color line ahead of the player, keeps
 * spike groups appearing ahead as the player passes the current ones, and on death grays the
 * player, triggers the camera shake and shows the end screen after a delay. The flags are static,
 * so they are shared by every instance and stay set until some code clears them. For that reason
 * each handler either clears its flag or sets a private latch so it acts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MasterController : MonoBehaviour
{
    /// <summary>
    /// The four color flags are consumed by the death chain in Update, which handles and clears
    /// only the first one found true in the order yellow, red, green, blue.
    /// </summary>
    public static bool GreenOn = false;
	public static bool RedOn = false;
	public static bool YellowOn = false;
	public static bool BlueOn = false;

    public GameObject player;

    public GameObject mainColorLine;
    public static bool summonMainColorLine;

    public static bool playerDied;
    public static bool showScore;
    public GameObject titleObj;
    public GameObject scoreObj;
    public GameObject highScoreObj;
    public GameObject replayBtn;
    public static bool colorLineActivated;
    
    [Space(10)]
    private AudioSource audSource;
    public static bool petalTouched;

    private float spikeOneSpawnPosX;
    private float spikeTwoSpawnPosX;
    public GameObject spikeCeilFloorGroupOne;
    public GameObject spikeCeilFloorGroupTwo;
    private bool spawnSpikesActivation;
    private GameObject spikeGroupOne;
    private GameObject spikeGroupTwo;

    [Space(7)]
    private bool gemSpawnActivation;
    private float gemCounter;
    public static int gemPosition;

    private bool cameraShakeActivation;
    public static bool gameStartActivation;

    public GameObject highScoreLineObj;
    private bool activateHighScoreLine;

    [Header("End Screen")]
    public GameObject endScreen;
    public GameObject highScorecorner;

    public static bool highPopSndActivate;
    private bool activateHighPopSoundOnce;

    private bool activateGemOnce; 
    public GameObject gemObj;
    
    void Awake(){
        // vSync must be off for Application.targetFrameRate to take effect, and the 60 fps cap
        // also sets the pace of the frame-counted gemCounter.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }
    void Start()
    {     
        audSource = GetComponent<AudioSource>();
        gemSpawnActivation = true;
        // gemCounter counts frames rather than seconds: starting at 5 it needs 195 unpaused frames
        // to reach 200, about 3.25 s at 60 fps.
        gemCounter = 5;
        
        spikeOneSpawnPosX = -0.45f;
        spikeTwoSpawnPosX = 7.15f;
        
        // GetFloat returns 0 for a missing key, so a fresh install plays at full volume and any
        // stored nonzero value mutes all audio.
        if(PlayerPrefs.GetFloat("VolumeControl") == 0){
            AudioListener.volume = 1f;
        }else{
            AudioListener.volume = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The latch keeps highPopSoundOn from being restarted every frame while playerDied stays
        // true.
        if(playerDied == true && activateHighPopSoundOnce == false ){
            StartCoroutine(highPopSoundOn());
            activateHighPopSoundOnce = true;
        }
        // With a score such as 9, the reset happens once, because setting gemSpawnActivation true
        // blocks it again until the counter reaches 200.
        if(Score.score%3 == 0){
            if(gemSpawnActivation== false){
                gemCounter = 0;
                gemSpawnActivation = true;
            }
        }
        
        
        // The counter only advances while the game is unpaused. Since it steps by whole numbers
        // from 0 or 5, it lands exactly on 200 and the equality check fires.
        if(gemCounter < 200 && Time.timeScale == 1){
            gemCounter += 1;
        } 
        else if(gemCounter == 200){
            gemSpawnActivation = false;
        }


        if(petalTouched){
            petalTouchSound();
            // Clearing the flag right after playing means one touch plays the sound once, however
            // long the toucher takes to set it again.
            petalTouched = !petalTouched;
        }

        GameObject currentPlayer = GameObject.FindGameObjectWithTag("Player");
        // Spawns at the player's x plus a random 6.5 to 7.5, at this object's y, and clears the
        // flag so only one line is made per request.
        if(summonMainColorLine == true){
            Instantiate(mainColorLine, new Vector2(currentPlayer.transform.position.x + Random.Range(6.5f,7.5f), transform.position.y), Quaternion.identity);
            summonMainColorLine = false;
        }

        player = GameObject.FindGameObjectWithTag("Player");
        if(YellowOn == true && playerDied == true ){
            StartCoroutine(buttonAppear());
            YellowOn = false;
            colorLineActivated = false;
        }else if(RedOn == true && playerDied == true){
            StartCoroutine(buttonAppear());
            Color color = new Color32(99,99,99,255);
            player.GetComponent<Renderer>().material.color = color;
            RedOn = false;
            colorLineActivated = false;
        }else if(GreenOn == true && playerDied == true ){
            StartCoroutine(buttonAppear());
            GreenOn = false;
            Color color = new Color32(99,99,99,255);
            player.GetComponent<Renderer>().material.color = color;
            colorLineActivated = false;
        }else if(BlueOn == true && playerDied == true){
            StartCoroutine(buttonAppear());
            Color color = new Color32(99,99,99,255);
            player.GetComponent<Renderer>().material.color = color;
            BlueOn = false;
            colorLineActivated = false;
        }else if(playerDied == true && cameraShakeActivation == false){
            StartCoroutine(buttonAppear());
            Color color = new Color32(99,99,99,255);
            player.GetComponent<Renderer>().material.color = color;
            colorLineActivated = false;
            CamShake.shakeCamActivation = true;
            cameraShakeActivation = true;
            SoundController.playerDieActivate = true;
        }

        spikeGroupOne = GameObject.FindGameObjectWithTag("SpikeGroupOne");
        spikeGroupTwo = GameObject.FindGameObjectWithTag("SpikeGroupTwo");
    
        // Spawning is paused after death. spawnSpikesActivation latches after one spawn, so
        // passing group one over many frames adds only one new pair.
        if(spikeGroupOne != null && player != null && !playerDied){
            if(player.transform.position.x >= spikeGroupOne.transform.position.x){
                if(spawnSpikesActivation== false){
                    
                    // Both positions step by 14.35, so the first spawn places the groups at x 13.9
                    // and 21.5, always 7.6 apart.
                    spikeOneSpawnPosX += 14.35f;
                    spikeTwoSpawnPosX += 14.35f;

                    Instantiate(spikeCeilFloorGroupOne, new Vector2(spikeOneSpawnPosX, 1), Quaternion.identity);
                    Instantiate(spikeCeilFloorGroupTwo, new Vector2(spikeTwoSpawnPosX, 1), Quaternion.identity);

                    spawnSpikesActivation = true;
                }
            }
        }
        // Passing group two re-arms the spawner, so the next crossing of a group one triggers the
        // next pair.
        if(spikeGroupTwo != null && player != null){
            if(player.transform.position.x > spikeGroupTwo.transform.position.x){
                if(spawnSpikesActivation==true){
                    spawnSpikesActivation = false;
                }
            }
        }


        // These UI changes are reapplied every frame while showScore stays true.
        if(showScore){
            titleObj.SetActive(false);
            scoreObj.GetComponent<Text>().enabled = true;
            highScoreObj.SetActive(true);
        }


    }

/// <summary>
/// WaitForSeconds runs on scaled time, so while Time.timeScale is 0 the end screen never appears.
/// </summary>
IEnumerator buttonAppear(){
    yield return new WaitForSeconds(1.5f);

    endScreen.SetActive(true);
    highScorecorner.SetActive(false);

}

IEnumerator gemReactivation(){
    yield return new WaitForSeconds(3.5f);
    activateGemOnce = false;
}

void petalTouchSound(){
        audSource.Play();
    }

IEnumerator highPopSoundOn(){
    yield return new WaitForSeconds(0.2f);
    highPopSndActivate = true;
}


}
