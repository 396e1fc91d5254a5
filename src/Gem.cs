/*
 * Turns a collectible into a score-tiered award when the player hits it. On pickup it spawns a
 * short-lived points label and an explosion. It then adds the award both to the persistent total
 * in GemMasterControl.gemCount and to the per-session tally in EndScreenController.gemOneSession.
 * Finally it raises GemMasterControl.gemSound so that class plays the pickup clip on its next
 * Update, and destroys itself. While the gem touches one of the obstacle tags, moveGem is set and
 * Update teleports it ahead of the player every frame. Any trigger or collision exit clears the
 * flag, so the gem stays wherever the last random jump put it.
 */
using UnityEngine;

public class Gem : MonoBehaviour {
    /// <summary>
    /// Set by contact with an obstacle tag and cleared by any exit; while true, Update repositions
    /// the gem every frame.
    /// </summary>
    bool moveGem;
    /// <summary>
    /// Used by OnCollisionEnter2D before the gem is destroyed; it must be assigned in the
    /// Inspector.
    /// </summary>
    public ExplosionMain exploScript;
    public GemTextMesh gemTextScript;
    /// <summary>
    /// Prefab cloned by GeneratePointsText at the gem's position on pickup.
    /// </summary>
    public GameObject pointsTextMesh;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (moveGem)
        
        {
            GameObject player;

            // Looked up by tag on every frame the gem is moving; this requires an object tagged
            // Player in the scene.
            player = GameObject.FindGameObjectWithTag("Player");

            // The integer Random.Range(6,8) excludes its upper bound, so x lands 6 or 7 units
            // ahead of the player. The float overload includes both ends, so y falls between 2
            // below and 4.5 above. This repeats each frame while moveGem holds, so the gem keeps
            // jumping until it no longer overlaps the obstacle.
            transform.position = new Vector2(player.transform.position.x + Random.Range(6,8), player.transform.position.y + Random.Range(-2f, 4.5f));
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Same tag set as the collision check below, so the gem is moved whether the obstacle's
        // collider is a trigger or solid.
        if (col.gameObject.tag == "Petal" || col.gameObject.tag == "DiagonalPetal" || col.gameObject.tag == "SnakePetal" 
            || col.gameObject.tag == "OppositeDiag" || col.gameObject.tag == "Spikes" || col.gameObject.tag == "MainColor")
        {


            moveGem = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Any exiting collider clears the flag, not only the obstacle tags.
        moveGem = false;


    }

    void OnCollisionEnter2D(Collision2D col)
    {

        // The label and explosion are spawned first, while this GameObject still exists, because
        // Destroy at the end removes it.
        if(col.gameObject.tag == "Player")
        {
            
            GeneratePointsText(transform);

            exploScript.GemExplosionGenerate(this.gameObject);
            // Award tiers give 1 gem per 10 points of score, capped at 10, and the amount is
            // doubled when ActivateGemDouble equals 1. Each band includes its top bound, so a
            // score of 10 still gives 1, and a score of 0 falls in this first band. Example: a
            // score of 25 is in the 20 to 30 band, giving 3, or 6 doubled. GemTextMesh shows the
            // same table, so both must change together.
            if (Score.score <= 10)
            {
                // The preference is read at pickup time, so a change to it applies to the very
                // next gem.
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 2;
                    EndScreenController.gemOneSession += 2;
                }

                else
                {
                    GemMasterControl.gemCount += 1;
                    EndScreenController.gemOneSession += 1;
                }
                    
            }

            else if (Score.score > 10 && Score.score <= 20)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 4;
                    EndScreenController.gemOneSession += 4;
                }

                else
                {
                    GemMasterControl.gemCount += 2;
                    EndScreenController.gemOneSession += 2;
                }
            }

            else if (Score.score > 20 && Score.score <= 30)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 6;
                    EndScreenController.gemOneSession += 6;
                }

                else
                {
                    GemMasterControl.gemCount += 3;
                    EndScreenController.gemOneSession += 3;
                }
            }

            else if (Score.score > 30 && Score.score <= 40)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 8;
                    EndScreenController.gemOneSession += 8;
                }

                else
                {
                    GemMasterControl.gemCount += 4;
                    EndScreenController.gemOneSession += 4;
                }
            }

            else if (Score.score > 40 && Score.score <= 50)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 10;
                    EndScreenController.gemOneSession += 10;
                }

                else
                {
                    GemMasterControl.gemCount += 5;
                    EndScreenController.gemOneSession += 5;
                }
            }

            else if (Score.score > 50 && Score.score <= 60)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 12;
                    EndScreenController.gemOneSession += 12;
                }

                else
                {
                    GemMasterControl.gemCount += 6;
                    EndScreenController.gemOneSession += 6;
                }
            }

            else if (Score.score > 60 && Score.score <= 70)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 14;
                    EndScreenController.gemOneSession += 14;
                }

                else
                {
                    GemMasterControl.gemCount += 7;
                    EndScreenController.gemOneSession += 7;
                }
            }

            else if (Score.score > 70 && Score.score <= 80)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 16;
                    EndScreenController.gemOneSession += 16;
                }

                else
                {
                    GemMasterControl.gemCount += 8;
                    EndScreenController.gemOneSession += 8;
                }
            }

            else if (Score.score > 80 && Score.score <= 90)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 18;
                    EndScreenController.gemOneSession += 18;
                }

                else
                {
                    GemMasterControl.gemCount += 9;
                    EndScreenController.gemOneSession += 9;
                }
            }

            else if (Score.score > 90)
            {
                if (PlayerPrefs.GetFloat("ActivateGemDouble") == 1)
                {
                    GemMasterControl.gemCount += 20;
                    EndScreenController.gemOneSession += 20;
                }

                else
                {
                    GemMasterControl.gemCount += 10;
                    EndScreenController.gemOneSession += 10;
                }
            }

            // GemMasterControl.Update plays its clip and resets this flag, so each pickup sounds
            // once even if several land in one frame.
            GemMasterControl.gemSound = true; //this is for trigerring the gem sound

         
            
            // Destroy takes effect at the end of the frame, so the obstacle check below still runs
            // during this call.
            Destroy(this.gameObject);
        }

        // Handles obstacles with solid colliders, mirroring the trigger handler.
        if (col.gameObject.tag == "Petal" || col.gameObject.tag == "DiagonalPetal" 
            || col.gameObject.tag == "SnakePetal" || col.gameObject.tag == "OppositeDiag" || col.gameObject.tag == "Spikes" || col.gameObject.tag == "MainColor")
        {
            
           
            moveGem = true;
        }

    }

    void OnCollisionExit2D(Collision2D col)
    {
        // As with the trigger exit, any collider leaving clears the flag.
        moveGem = false;
    }


    /// <summary>
    /// Only the position of the passed Transform is read. The clone is destroyed after 0.45
    /// seconds, so the label is a brief flash.
    /// </summary>
    void GeneratePointsText(Transform thisPos)
    {
        GameObject newPointsText = Instantiate(pointsTextMesh, thisPos.transform.position, Quaternion.identity);
        Destroy(newPointsText, .45f);
    }
}
