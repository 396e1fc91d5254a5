/*
 * Drives the player character. It tints the character from the stored selection, turns taps into
 * flaps with a tilt, and moves it by a hand-kept velocity alongside a Rigidbody2D. It also raises
 * speed at score milestones and flags death on spike collisions. All motion is zero at first; the
 * first frame MasterController.gameStartActivation is true, Update sets gravity, forwardSpeed and
 * gravityScale. Update reads input and sets didFlap, which FixedUpdate consumes. Death is shared
 * through the static MasterController.playerDied, which this class sets.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{

    AudioSource audSource;
    /// <summary>
    /// Zero until the game starts, then (0,-30,0); FixedUpdate applies it to the manual velocity.
    /// </summary>
    public Vector3 gravity;
    
    public Vector3 flapVelocity;
    public float maxSpeed;
    bool didFlap;
    
    public float forwardSpeed;
    float angleRotation;
    private Rigidbody2D rb2d;
    float increment;
    /// <summary>
    /// Static and never assigned in this class; taps flap only while it is true.
    /// </summary>
    public static bool canPress;
    private Animator anim;


    /// <summary>
    /// Manual velocity, separate from the Rigidbody2D velocity; FixedUpdate adds it straight to the
    /// position each step.
    /// </summary>
    Vector3 velocity = Vector3.zero;
    float maxUp = 2f;

    bool _isSlerping;
    [Header("Block Faces")]
    float timeSlerp = 0.3f;
    float angularChange = 25f;
    Quaternion _startRotation;
    Quaternion _endRotation;
    Vector3 _tmpEuler;
    float _timeStartSlerping;

    bool restartingValues;
    bool highPopSnd;
    /// <summary>
    /// Frames since the last pitch bump; after 15 of them the flap pitch returns to 1.4.
    /// </summary>
    int pitchNumIncreaser;
    bool initialFlap;
    bool floatCharacterUp;
    /// <summary>
    /// Once true, FixedUpdate skips all manual movement and tilting, leaving the Rigidbody2D in
    /// control.
    /// </summary>
    bool triggerPlayerUnfrozen;

    
    void Start()
    {
        anim = GetComponent<Animator>();
        audSource = GetComponent<AudioSource>();
        rb2d = GetComponent<Rigidbody2D>();
        // Rigidbody gravity stays off until the game starts, so the character hovers.
        rb2d.gravityScale = 0f;

        gravity = new Vector3(0, 0, 0);

        forwardSpeed = 0f;

        Color piggy = new Color32(255, 170, 228, 255);
        Color chameleon = new Color32(183, 242, 183, 255);
        Color owl = new Color32(249, 227, 156,255);
        Color ninja = new Color32(248, 115, 115, 255);
        Color robot = new Color32(159, 235, 255, 255);
        Color fox = new Color32(225, 146, 118, 255);
        Color pug = new Color32(173, 187, 201, 255);
        Color tiger = new Color32(244, 130, 55, 255);
        Color bear = new Color32(150, 119, 94, 255);

        Color octopus = new Color32(255, 255, 255, 255);
        Color bird = new Color32(194, 181, 155, 255);
        Color hippo = new Color32(130, 131, 135, 255);
        Color lion = new Color32(249, 182, 76, 255);
        Color monkey = new Color32(230, 128, 34, 255);

        Color tmpColor = new Color32(174, 174, 174, 255);
        Color pirateColor = new Color32(174, 174, 174, 255);
        Color secondRobotStart = new Color32(225, 226, 216, 255);
        // The first key equal to 1 wins, in this order; with none set, the character is white.
        if (PlayerPrefs.GetFloat("piggyStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = piggy;

        }

        else if (PlayerPrefs.GetFloat("chameleonStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = chameleon;

        }

        else if (PlayerPrefs.GetFloat("owlStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = owl;

        }

        else if(PlayerPrefs.GetFloat("ninjaStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = ninja;

        }

        else if(PlayerPrefs.GetFloat("robotStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = robot;

        }

        else if(PlayerPrefs.GetFloat("foxStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = fox;
        }

        else if(PlayerPrefs.GetFloat("pugStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = pug;
        }

        else if (PlayerPrefs.GetFloat("tigerStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = tiger;
        }

        else if (PlayerPrefs.GetFloat("bearStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = bear;
        }

        else if (PlayerPrefs.GetFloat("birdStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = bird;
        }

        else if (PlayerPrefs.GetFloat("hippoStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = hippo;
        }
        else if (PlayerPrefs.GetFloat("lionStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = lion;
        }
        else if (PlayerPrefs.GetFloat("monkeyStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = monkey;
        }
        else if (PlayerPrefs.GetFloat("regularStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = tmpColor;
        }
        else if (PlayerPrefs.GetFloat("pirateStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = pirateColor;
        }
        else if (PlayerPrefs.GetFloat("secondRobotStartSelection") == 1)
        {
            GetComponent<Renderer>().material.color = secondRobotStart;
        }
       
        else
        {
            GetComponent<Renderer>().material.color = octopus;
        }
        // A firstActivation of 0, including a key that was never stored, overrides any selection
        // with grey.
        if (PlayerPrefs.GetFloat("firstActivation") == 0)
        {
            GetComponent<Renderer>().material.color = tmpColor;
        }
    }
    
    void FixedUpdate()
    {

        if (!triggerPlayerUnfrozen)
        {
            if (_isSlerping)
            {

                // Progress comes from Time.time, so the tilt lasts 0.3 seconds whatever the step
                // rate. Slerp clamps values above 1, and the flag drops once progress reaches 1.
                float timeSinceStarted = Time.time - _timeStartSlerping;
                float lerpedUnit = timeSinceStarted / timeSlerp;
                transform.rotation = Quaternion.Slerp(_startRotation, _endRotation, lerpedUnit);

                if (lerpedUnit >= 1f)
                {
                    _isSlerping = false;
                }
            }

            // x is overwritten with forwardSpeed every step, so only the y part accumulates
            // gravity.
            velocity.x = forwardSpeed;
            velocity += gravity * Time.deltaTime;

            if (didFlap == true)
            {
                increment = 0;
                didFlap = false;
                // A flap both adds flapVelocity.y to the manual velocity and pushes the
                // Rigidbody2D up with a force of 200.
                velocity.y = velocity.y  + flapVelocity.y;
                rb2d.AddForce(Vector2.up * 200);
            
            }

            if (didFlap == false)
            {
                // A flap sets increment to 0 and clears didFlap above, so this check also runs in
                // the same step and leaves it at 1.
                increment++;
            
            }

            
            // Clamps the whole manual vector to maxSpeed. Example: with maxSpeed 5 and velocity
            // (3.2, -6), the length of 6.8 is scaled to 5 along the same direction.
            velocity = Vector3.ClampMagnitude(velocity, maxSpeed);

            //this is to cap the velocity to increasing in the y: (was causing acceleration when flapping)
            if (rb2d.velocity.magnitude > maxUp)
            {
                // The cap scales the full Rigidbody2D velocity vector to length 2 while keeping
                // its direction.
                rb2d.velocity = rb2d.velocity.normalized * maxUp;
            }

            transform.position = transform.position + (velocity * Time.deltaTime);

            if (MasterController.gameStartActivation && !MasterController.playerDied)//when the game starts: rotation going -10z
            {
                rb2d.transform.Rotate(0f, 0f, Time.deltaTime * -10);
            }
        }
    }

    void Update()
    {

        // The tutorial click counts once as a flap, so the character lifts as play begins.
        if (!initialFlap && ButtonMain.tutClicked)
        {
            audSource.Play();
            rb2d.transform.Rotate(0f, 0f, Time.deltaTime * -10);
            didFlap = true;

            initialFlap = true;
        }
        
        

        // A flap resets the counter to 0; fifteen frames later the pitch snaps back to 1.4.
        if (pitchNumIncreaser >= 15)
        {
            audSource.pitch = 1.4f;
        }

        else
        {
            pitchNumIncreaser++;
        }

        // restartingValues makes this run once, the first frame the game starts.
        if (MasterController.gameStartActivation && !restartingValues)
        {
            forwardSpeed = 3.2f;
            gravity = new Vector3(0, -30, 0);
            rb2d.gravityScale = 1.8f;
            restartingValues = true;
        }
        // Re-applied every frame after death; unfreezing rotation lets physics tumble the body.
        if (MasterController.playerDied)
        {

            Color tmpColor = new Color32(174, 174, 174, 255);

            GetComponent<Renderer>().material.color = tmpColor;
            rb2d.freezeRotation = false;
        }

        // Milestones test the float score for exact equality, so each sets speed while the score
        // sits on that value, and the last one reached stays in effect. Example: at 20 the speed
        // becomes 4.2 and holds until 25.
        if (Score.score == 3)
        {
            forwardSpeed = 3.45f;

        }
        // A new 6 or 7 is drawn each frame, excluding the upper bound, so while the score is 6 or
        // 7 this matches on about half the frames.
        if (Score.score == UnityEngine.Random.Range(6,8))
        {
            forwardSpeed = 3.6f;

        }
        if (Score.score == 12)
        {
            forwardSpeed = 3.85f;
        }
        if (Score.score == 15)
        {
            forwardSpeed = 4.0f;
        }
        if (Score.score == 20)
        {
            forwardSpeed = 4.2f;
        }
        if (Score.score == 25)
        {
            forwardSpeed = 4.4f;

        }
        if (Score.score == 30)
        {
            forwardSpeed = 4.65f;
        }
        if (Score.score == 50)
        {
            forwardSpeed = 4.8f;
        }
        if (Score.score == 60)
        {
            forwardSpeed = 5.0f;
        }
        if (Score.score == 70)
        {
            forwardSpeed = 5.15f;
        }
        if (Score.score == 85)
        {
            forwardSpeed = 5.25f;
        }
        if (Score.score == 96)
        {
            forwardSpeed = 5.5f;
        }


        // Taps are read in Update because GetMouseButtonDown is reported per frame; FixedUpdate
        // picks up didFlap on its next step.
        if (Input.GetMouseButtonDown(0) && canPress && !MasterController.playerDied )//flap condition
        {//and not death condition
            audSource.Play(); //activates the flap sound!

            didFlap = true;

            // A tap during an ongoing tilt does not restart it.
            if (!_isSlerping)
            {
                StartSlerping();//starts rotation movement

            }
            

            // Each flap adds 0.075 while the pitch is at most 2.5, so it stops just above that
            // value. Example: fourteen quick flaps from 1.4 reach 2.45, and one more gives 2.525.
            if (audSource.pitch <= 2.5f)
            {
                audSource.pitch = audSource.pitch + 0.075f;
                pitchNumIncreaser = 0;
            }


        }
        
       

    }


    void OnCollisionEnter2D(Collision2D col)
    {

        // Spikes flag death and request the high pop sound when MasterController allows it.
        if (col.gameObject.tag == "Spikes")
        {
            MasterController.playerDied = true;
            if(MasterController.highPopSndActivate && !highPopSnd)
            {
                SoundController.highPopActivate = true;
            }
        }

        // Bottom spikes also hand the body to physics: manual motion stops, gravity rises to 3.7,
        // and a small push to the right is applied.
        if(col.gameObject.tag == "BotSpike")
        {
            MasterController.playerDied = true;
            if (MasterController.highPopSndActivate && !highPopSnd)
            {
                SoundController.highPopActivate = true;
            }
            triggerPlayerUnfrozen = true; //this bool triggers rotation, plunging, and bird flapping stops.
            rb2d.gravityScale = 3.7f;
            rb2d.AddForce(transform.right * 15);//instead force it to right
        }


        // These groups only flag death, with no sound request or physics hand-off.
        if (col.gameObject.tag == "SpikeGroupOne")
        {
            MasterController.playerDied = true;
        }

        if (col.gameObject.tag == "SpikeGroupTwo")
        {
            MasterController.playerDied = true;
        }
    }


    /// <summary>
    /// Captures the current rotation and a target 25 degrees further clockwise on z; FixedUpdate
    /// interpolates between the two.
    /// </summary>
    void StartSlerping()
    {
        _isSlerping = true;
        _timeStartSlerping = Time.time;
        _startRotation = transform.rotation;
        _tmpEuler = new Vector3(_startRotation.eulerAngles.x, _startRotation.eulerAngles.y,
          _startRotation.eulerAngles.z - angularChange);
        _endRotation = Quaternion.Euler(_tmpEuler);
    }

    /// <summary>
    /// When run as a coroutine, this performs the same physics hand-off as the BotSpike branch
    /// after two seconds.
    /// </summary>
    IEnumerator UnfreezePlayer()
    {
        yield return new WaitForSeconds(2f);

        triggerPlayerUnfrozen = true; //this bool triggers rotation, plunging, and bird flapping stops.

        rb2d.gravityScale = 3.7f;
        rb2d.AddForce(transform.right * 15);//instead force it to right
        
    }
}
