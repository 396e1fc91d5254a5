/*
 * Spawns obstacle groups ahead of a block Transform that the caller passes to spawnObstacle, and
 * reports to Google Analytics which obstacle type the player died at. spawnObstacle sets its
 * spacing from Score.score and then picks a pattern: fixed starter layouts below score 3, a color
 * line plus a gem on multiples of 5, or otherwise a random type that differs from the last one
 * spawned. It places the prefabs and records the chosen type in the activation flags, which the
 * next call reads to avoid a repeat and to push the block forward after a diagonal. It also raises
 * a static flag for the type. Update turns that flag into a counter increment 1.4 s later, and the
 * counter is zeroed again after a further delay. When MasterController.playerDied is set, Update
 * logs one death event named after the score band or the first nonzero counter, and it also drops
 * one extra gem when the score reaches 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleMasterController : MonoBehaviour
{
    //VARIABLES
    public static bool spawnObstacleTrigger = false;

    //PREFABS
    public GameObject petalZone;
    /// <summary>
    /// circleSpikesTop is placed at y 2.9 and circleSpikesBot at y 0, both minDistance ahead of the
    /// block; circleSpike is the single spike used at both ends of the two diagonal patterns.
    /// </summary>
    public GameObject circleSpikesTop;
    public GameObject circleSpikesBot;

    /// <summary>
    /// gem is spawned by Update once at score 3 and by spawnObstacle on every multiple of 5 from 5
    /// upward.
    /// </summary>
    [Header("Gem")]
    public GameObject gem;

    //SPAWN DISTANCES
    [Space(5f)]
    private float minDistance;
    /// <summary>
    /// zoneMinDistance and minDistance are x offsets from blockPos for the spawn zone and for the
    /// obstacle itself. spawnObstacle only assigns them at the scores it lists, so at any other
    /// score they keep their last values. Before the first assignment they are 0.
    /// </summary>
    private float zoneMinDistance;
    public float minDistanceChange;
    private float minZoneDistanceChange;

    //PREFABS
    [Space(15f)]
    public GameObject bluePetalPrefab;
    public GameObject greenPetalPrefab;
    public GameObject redPetalPrefab;
    public GameObject yellowPetalPrefab;
    /// <summary>
    /// One spawnZone is instantiated for every pattern except the two starter layouts that use
    /// petalZone instead, and it is always placed a little before the obstacle.
    /// </summary>
    public GameObject spawnZone;
    public GameObject mainColorLine;
    public GameObject circleSpike;


    //VARIABLE ARRAYS
    private GameObject[] diagonalPetals;
    /// <summary>
    /// These arrays are refilled with FindGameObjectsWithTag on each diagonal, opposite-diagonal or
    /// snake spawn. They therefore hold every object that carries the tag at that moment, not only
    /// the four petals just made.
    /// </summary>
    private GameObject[] oppositePetals;
    private GameObject[] snakeGroup;

    //ACTIVATION BOOLEANS
    private bool mainColorLineActivation = false;
    /// <summary>
    /// The activation flags record which pattern type spawnObstacle placed last. Each spawn from
    /// score 3 upward sets exactly one of them true and the rest false. The next call then skips
    /// that type and adds extra spacing if it was a diagonal.
    /// </summary>
    private bool verticalPetalActivation = false;
    private bool DiagonalFrontActivation;
    private bool circleBotActivation = false;
    private bool circleTopActivation = false;
    private bool snakeActivation;
    private bool oppositeDiagActivation;
    private bool gemGlitchSpawnerActivation = false;
    /// <summary>
    /// Set once the score-3 gem has been dropped, so Update spawns it in one frame only.
    /// </summary>
    private bool firstGemSpawn = false;
    private bool printResultsOnce = false;


    //ANALYTICS
    public static int verticalPetalsAnalytic = 0;
    /// <summary>
    /// These are counters per obstacle type. Each one rises 1.4 s after its obstacle spawns and is
    /// zeroed by a delayed reset. A nonzero value marks the type the player has most recently
    /// reached, and Update reads it on death.
    /// </summary>
    public static int diagonalPetalsAnalytic = 0;
    public static int OppositeDiagonalPetalsAnalytic = 0;
    public static int circleBotPetalsAnalytic = 0;
    public static int circleTopPetalsAnalytic = 0;
    public static int snakePetalsAnalytic = 0;
    /// <summary>
    /// Latches after the first death report so that Update logs at most one event. Nothing in this
    /// class sets it back to false.
    /// </summary>
    bool reportAnalyticsObstacles = false;

    /// <summary>
    /// spawnObstacle sets these flags when it places a type. Update consumes each one in the same
    /// or a later frame by starting the matching Add coroutine, then clears it. They are static, so
    /// every instance of this class shares them.
    /// </summary>
    static bool verticalAnalyticAddActivation = false;
    static bool diagonalPetalAddActivation = false;
    static bool oppositeDiagAddActivation = false;
    static bool circleBotAddActivation = false;
    static bool circleTopAddActivation = false;
    static bool snakeAddActivation = false;


    /// <summary>
    /// This must be assigned before the player dies, because Update calls LogEvent on it with
    /// category "PlayerDied" and the label "Died".
    /// </summary>
    public GoogleAnalyticsV4 googleAnalytics;

    /// <summary>
    /// Starts with no diagonal or snake pattern marked as the last spawn, so the first
    /// spawnObstacle call adds no extra spacing and skips no pattern type.
    /// </summary>
    private void Start()
    {
        DiagonalFrontActivation = false;
        snakeActivation = false;
        oppositeDiagActivation = false;
    }

    /// <summary>
    /// Runs each frame in three stages. It reports a death once, schedules resets for any counters
    /// that are live, and turns pending spawn flags into delayed counter increments. It also
    /// handles the one-time gem drop.
    /// </summary>
    void Update()
    {

        //ANALYTICS
        if (Score.score < 2 && MasterController.playerDied && reportAnalyticsObstacles == false)
        {
            // Deaths at score 0 or 1 are reported as the starter stage, without checking any
            // obstacle counter.
            googleAnalytics.LogEvent("PlayerDied", "Beginning Tutorial", "Died", 1);
            reportAnalyticsObstacles = true;
        }
        else if (Score.score >= 2 && Score.score < 4 && MasterController.playerDied && reportAnalyticsObstacles == false)
        {
            // Scores 2 and 3 fall in this band. Score 2 is where the first vertical petal line is
            // spawned.
            googleAnalytics.LogEvent("PlayerDied", "Beginning Verticals", "Died", 1);
            reportAnalyticsObstacles = true;
        }
        else if (reportAnalyticsObstacles == false && MasterController.playerDied)
        {
            // Only the first nonzero counter in this order is logged, so diagonals outrank
            // verticals, circles and snakes. For example, with diagonalPetalsAnalytic 1 and
            // verticalPetalsAnalytic 1, the event says "Diagonal". If every counter is 0, nothing
            // is logged.
            if (diagonalPetalsAnalytic >= 1)
            {
                googleAnalytics.LogEvent("PlayerDied", "Diagonal", "Died", 1);
            }
            else if (OppositeDiagonalPetalsAnalytic >= 1)
            {
                googleAnalytics.LogEvent("PlayerDied", "OppDiagonal", "Died", 1);
            }
            else if (verticalPetalsAnalytic >= 1)
            {
                googleAnalytics.LogEvent("PlayerDied", "Vertical", "Died", 1);
            }
            else if (circleBotPetalsAnalytic >= 1)
            {
                googleAnalytics.LogEvent("PlayerDied", "CirclesBot", "Died", 1);
            }
            else if (circleTopPetalsAnalytic >= 1)
            {
                googleAnalytics.LogEvent("PlayerDied", "CirclesTop", "Died", 1);
            }
            else if (snakePetalsAnalytic >= 1)
            {
                googleAnalytics.LogEvent("PlayerDied", "Snake", "Died", 1);
            }
            // The latch is set even when no counter matched, so a death with no live counter
            // produces no event at all.
            reportAnalyticsObstacles = true;
        }

        //RESET ANALYTICS
        if (verticalPetalsAnalytic >= 1)
        {
            // While a counter is nonzero, a reset coroutine starts on every frame. The earliest of
            // them zeroes the counter 1.6 s after it first became nonzero, or 3.5 s after for the
            // two diagonal types. Later ones find it already 0 or cut short a later increment.
            StartCoroutine(resetVerticalAnalytics());
        }
        if (circleTopPetalsAnalytic >= 1)
        {
            StartCoroutine(resetCircleTopAnalytics());
        }
        if (circleBotPetalsAnalytic >= 1)
        {
            StartCoroutine(resetCircleBotAnalytics());
        }
        if (snakePetalsAnalytic >= 1)
        {
            StartCoroutine(resetSnakeAnalytics());
        }
        if (diagonalPetalsAnalytic >= 1)
        {
            StartCoroutine(resetDiagonalAnalytics());
        }
        if (OppositeDiagonalPetalsAnalytic >= 1)
        {
            StartCoroutine(resetOppositeDiagonalAnalytics());
        }

        //REGULAR ANALYTICS
        if (verticalAnalyticAddActivation == true)
        {
            // The flag is cleared at once, so each spawn yields exactly one increment. The
            // increment lands 1.4 s after this frame.
            StartCoroutine(AddVerticalAnalytic());
            verticalAnalyticAddActivation = false;
        }
        if (snakeAddActivation == true)
        {
            StartCoroutine(AddSnakeAnalytic());
            snakeAddActivation = false;
        }
        if (circleTopAddActivation == true)
        {
            StartCoroutine(AddCircleTopAnalytic());
            circleTopAddActivation = false;
        }
        if (circleBotAddActivation == true)
        {
            StartCoroutine(AddCircleBotAnalytic());
            circleBotAddActivation = false;
        }
        if (diagonalPetalAddActivation == true)
        {
            StartCoroutine(AddDiagonalFrontAnalytic());
            diagonalPetalAddActivation = false;
        }
        if (oppositeDiagAddActivation == true)
        {
            StartCoroutine(AddOppDiagonalAnalytic());
            oppositeDiagAddActivation = false;
        }


        //FIRST GEM SPAWN
        if (Score.score <= 5 && firstGemSpawn == false && Score.score == 3)
        {
            // This runs only when the score is exactly 3. It needs an object tagged "Player" and
            // places the gem 11.2 units ahead of it, at a random y between -1.25 and 2.2.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Instantiate(gem, new Vector2(player.transform.position.x + 11.2f,
                                            Random.Range(-1.25f, 2.2f)), Quaternion.identity);
            firstGemSpawn = true;
        }


    }



    /// <summary>
    /// Places one obstacle group relative to blockPos. minDistanceNum is the caller's base gap, and
    /// the score adds a margin to it. Several patterns move blockPos itself forward by 5 or 7
    /// units, and that change persists in the caller's Transform. Each branch sets the activation
    /// flags and returns as soon as something is placed. Below score 3, the flags are left
    /// untouched.
    /// </summary>
    public void spawnObstacle(Transform blockPos, float minDistanceNum)
    {
        //ADJUST SPAWN DISTANCES ACCORDINGLY WITH SCORE
        if (Score.score == 3)
        {
        }
        else if (Score.score <= 5)
        {
            // Score 3 took the empty branch above, so it keeps whatever distances the previous
            // call left. Scores 0 to 2, 4 and 5 use a margin of 2.9 for the obstacle and 1.9 for
            // the zone, so the zone sits 1 unit before the obstacle.
            zoneMinDistance = minDistanceNum + 1.9f;
            minDistance = minDistanceNum + 2.9f;
        }
        else if (Score.score == 6)
        {
            // Example: with minDistanceNum 4 at score 6, the zone sits at blockPos.x + 4.5 and the
            // obstacle at blockPos.x + 5.5. Scores 7 to 9 reuse these values because no branch
            // matches them.
            zoneMinDistance = minDistanceNum + 0.5f;
            minDistance = minDistanceNum + 1.5f;
        }
        else if (Score.score == 10)
        {
            zoneMinDistance = minDistanceNum + 1.3f;
            minDistance = minDistanceNum + 2.3f;
        }
        else if (Score.score == 15)
        {
            zoneMinDistance = minDistanceNum + 1.5f;
            minDistance = minDistanceNum + 2.5f;
        }
        else if (Score.score == 20)
        {
            zoneMinDistance = minDistanceNum + 1.4f;
            minDistance = minDistanceNum + 2.4f;
        }
        else if (Score.score == 25)
        {
            zoneMinDistance = minDistanceNum + 1.5f;
            minDistance = minDistanceNum + 2.5f;
        }
        else if (Score.score == 30)
        {
            // At score 30 both offsets are equal, so the spawn zone and the obstacle share the
            // same x. At every other listed score the zone is 1 unit ahead of the obstacle.
            zoneMinDistance = minDistanceNum + 1.25f;
            minDistance = minDistanceNum + 1.25f;
        }
        else if (Score.score == 35)
        {
            zoneMinDistance = minDistanceNum + 1.1f;
            minDistance = minDistanceNum + 2.1f;
        }
        else if (Score.score == 45)
        {
            zoneMinDistance = minDistanceNum + 0.9f;
            minDistance = minDistanceNum + 1.9f;
        }
        else if (Score.score == 55)
        {
            zoneMinDistance = minDistanceNum + 0.8f;
            minDistance = minDistanceNum + 1.8f;
        }
        else if (Score.score == 65)
        {
            zoneMinDistance = minDistanceNum + 0.7f;
            minDistance = minDistanceNum + 1.7f;
        }
        else if (Score.score == 75)
        {
            zoneMinDistance = minDistanceNum + 0.6f;
            minDistance = minDistanceNum + 1.6f;
        }
        else if (Score.score == 85)
        {
            zoneMinDistance = minDistanceNum + 0.5f;
            minDistance = minDistanceNum + 1.5f;
        }
        else if (Score.score == 100)
        {
            zoneMinDistance = minDistanceNum + 0.3f;
            minDistance = minDistanceNum + 1.3f;
        }




        //Spawn Non Dynamic obstacles depending on level
        //OBSTACLES PRE 3
        if (Score.score < 3)
        {
            //STARTING
            if (Score.score == 2)
            {
                // At score 2 a single vertical line of four petals is spawned, and the line counts
                // toward the vertical counter.
                verticalAnalyticAddActivation = true;
                // Each of the four colors draws a y from the four slots. It redraws until it
                // differs from the colors already chosen, so the four colors end up in a random
                // order with every slot filled once.
                float[] shuffle1 = new float[] { -1.75f, 2.75f, 0.5f, 5f };
                float bluePetal = shuffle1[Random.Range(0, shuffle1.Length)];
                float redPetal;
                do
                {
                    redPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                } while (redPetal == bluePetal);
                float greenPetal;
                do
                {
                    greenPetal = shuffle1[Random.Range(0, shuffle1.Length)];

                } while (greenPetal == bluePetal || greenPetal == redPetal);
                float yellowPetal;
                do
                {
                    yellowPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                } while (yellowPetal == bluePetal || yellowPetal == redPetal || yellowPetal == greenPetal);

                // All four petals share x = blockPos.x + minDistance and differ only in y. The
                // zone is placed 1 unit ahead of them at y 0.
                Instantiate(spawnZone, new Vector2(blockPos.position.x + zoneMinDistance,
                                0f), Quaternion.identity);
                Instantiate(bluePetalPrefab, new Vector2(blockPos.position.x + minDistance,
                    bluePetal), Quaternion.identity);
                Instantiate(redPetalPrefab, new Vector2(blockPos.position.x + minDistance,
                    redPetal), Quaternion.identity);
                Instantiate(greenPetalPrefab, new Vector2(blockPos.position.x + minDistance,
                    greenPetal), Quaternion.identity);
                Instantiate(yellowPetalPrefab, new Vector2(blockPos.position.x + minDistance,
                    yellowPetal), Quaternion.identity);
                // This returns before the activation flags are touched, so the first pattern after
                // score 3 sees the flags as Start or the last call left them.
                return;
            }
            else
            {
                //OPPOSITE OBSTACLE DIAGONAL
                Instantiate(petalZone, new Vector2(blockPos.position.x + 8.5f,
                                    0f), Quaternion.identity);
                // The paired values -1.38/-1.37 and 4.61/4.62 are near duplicates. Each y acts as
                // a key: the loop below reads it back to decide which of two x columns a petal
                // goes to.
                float[] shuffle2 = new float[] { -1.38f, -1.37f, 4.61f, 4.62f };



                float bluePetal2 = shuffle2[Random.Range(0, shuffle2.Length)];
                float redPetal2;
                do
                {
                    redPetal2 = shuffle2[Random.Range(0, shuffle2.Length)];
                } while (redPetal2 == bluePetal2);
                float greenPetal2;
                do
                {
                    greenPetal2 = shuffle2[Random.Range(0, shuffle2.Length)];

                } while (greenPetal2 == bluePetal2 || greenPetal2 == redPetal2);
                float yellowPetal2;
                do
                {
                    yellowPetal2 = shuffle2[Random.Range(0, shuffle2.Length)];
                } while (yellowPetal2 == bluePetal2 || yellowPetal2 == redPetal2 || yellowPetal2 == greenPetal2);

                // The petals start at x 0 and are moved into place after the tag search below.
                GameObject petal1 = Instantiate(bluePetalPrefab, new Vector2(0,
                    bluePetal2), Quaternion.identity);
                GameObject petal2 = Instantiate(redPetalPrefab, new Vector2(0,
                    redPetal2), Quaternion.identity);
                GameObject petal3 = Instantiate(greenPetalPrefab, new Vector2(0,
                    greenPetal2), Quaternion.identity);
                GameObject petal4 = Instantiate(yellowPetalPrefab, new Vector2(0,
                    yellowPetal2), Quaternion.identity);

                // Tagging lets the search below collect the petals as a group. The same tag is
                // reused by the opposite-diagonal pattern.
                petal1.tag = "OppositeDiag";
                petal2.tag = "OppositeDiag";
                petal3.tag = "OppositeDiag";
                petal4.tag = "OppositeDiag";



                // The search returns every object still tagged "OppositeDiag", including older
                // petals that have not yet been retagged.
                diagonalPetals = GameObject.FindGameObjectsWithTag("OppositeDiag");
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                foreach (GameObject petal in diagonalPetals)
                {
                    // A petal already behind the player is retagged "Petal" so that later searches
                    // for this tag skip it. This check runs before the move, so a petal created
                    // this call is tested at x 0.
                    if (petal.transform.position.x < player.transform.position.x)
                    {
                        petal.gameObject.tag = "Petal";
                    }


                    //check x and change position accoriding to y value.
                    if (petal.transform.position.y == -1.38f)
                    {
                        // -1.38 and 4.61 go to the near column at blockPos.x + 5.98, and -1.37 and
                        // 4.62 go to the far column at blockPos.x + 10.98. The y is kept, so each
                        // petal stays in its slot.
                        petal.transform.position = new Vector2(blockPos.position.x + 5.98f
                            , -1.38f);

                    }
                    else if (petal.transform.position.y == -1.37f)
                    {
                        petal.transform.position = new Vector2(blockPos.position.x + 10.98f
                            , -1.37f);
                    }
                    else if (petal.transform.position.y == 4.61f)
                    {
                        petal.transform.position = new Vector2(blockPos.position.x + 5.98f
                            , 4.61f);
                    }
                    else if (petal.transform.position.y == 4.62f)
                    {
                        petal.transform.position = new Vector2(blockPos.position.x + 10.98f
                            , 4.62f);
                    }
                }

            }
        }
        //OBSTACLES POST 3
        else if (Score.score % 5 == 0)
        {
            // This branch handles scores 5, 10, 15 and so on. Scores below 3 were handled above. A
            // diagonal spawned just before is long, so the block is pushed 7 units forward first,
            // and that shift stays in blockPos.
            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
            {
                blockPos.transform.position += new Vector3(7f, 0, 0);
            }
            //GEM PROTECTION AGAINST EDGE SPAWN
            float[] gemList = new float[] { -1.5f, -1.2f, 0.2f, 1.2f, 2.2f, 3.2f, 3.7f };
            // The gem goes 0.5 to 1.5 units past the obstacle's x, at one of the listed heights,
            // so it never lands on an arbitrary edge value.
            Instantiate(gem, new Vector2(blockPos.transform.position.x + minDistance +
                Random.Range(0.5f, 1.5f),
                                         gemList[Random.Range(0, gemList.Length)]), Quaternion.identity);
            //LINE 1.1
            Instantiate(spawnZone, new Vector2(blockPos.position.x + zoneMinDistance,
                                0f), Quaternion.identity);
            // The color line's y is random between 1 and 10, inclusive at both ends for the float
            // Random.Range.
            Instantiate(mainColorLine, new Vector2(blockPos.position.x + minDistance, Random.Range(1f, 10f)), Quaternion.identity);

            // The color line becomes the last type. No pattern checks this flag, so any type may
            // follow it.
            mainColorLineActivation = true;
            verticalPetalActivation = false;
            DiagonalFrontActivation = false;
            circleBotActivation = false;
            circleTopActivation = false;
            snakeActivation = false;
            oppositeDiagActivation = false;

            return;

        }
        else
        {
            // Up to 20 draws are made. A draw that hits the type spawned last falls through to
            // break and tries again. If all 20 draws repeat the last type, the call places
            // nothing.
            for (int i = 0; i < 20; i++)
            {
                int pattern;
                if (Score.score <= 5)
                {
                    // The integer Random.Range excludes its upper bound. Scores 3 and 4 therefore
                    // draw 12 to 14 (snake, diagonal or opposite diagonal), and higher scores draw
                    // 1 to 14.
                    pattern = Random.Range(12, 15);
                }
                else
                {
                    pattern = Random.Range(1, 15);
                }

                // For the 1 to 14 draw, the circle-bottom, circle-top, vertical and snake types
                // each cover three values (3/14 each). Diagonal and opposite diagonal cover one
                // value each (1/14 each).
                switch (pattern)
                {
                    case 1:
                    case 2:
                    case 3:
                        // This guard means two circle-bottom obstacles are never spawned back to
                        // back. Each other case checks its own flag in the same way.
                        if (circleBotActivation == false)
                        {
                            circleBotAddActivation = true;
                            // After either diagonal pattern, the block is moved 7 units forward so
                            // the new obstacle clears the long diagonal layout.
                            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
                            {
                                blockPos.transform.position += new Vector3(7f, 0, 0);
                            }
                            //Spawn a spinning circle pointing upwards.
                            Instantiate(circleSpikesBot, new Vector2(blockPos.position.x + minDistance,
                                            0), Quaternion.identity);

                            //LINE 1
                            Instantiate(spawnZone, new Vector2(blockPos.position.x + zoneMinDistance,
                                                0f), Quaternion.identity);

                            mainColorLineActivation = false;
                            verticalPetalActivation = false;
                            DiagonalFrontActivation = false;
                            // Circle-bottom is recorded as the last type. The next call will then
                            // skip cases 1 to 3 and add no diagonal spacing.
                            circleBotActivation = true;
                            circleTopActivation = false;
                            snakeActivation = false;
                            oppositeDiagActivation = false;
                            return;
                        }
                        break;
                    case 4:
                    case 5:
                    case 6:
                        if (circleTopActivation == false)
                        {
                            circleTopAddActivation = true;
                            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
                            {
                                blockPos.transform.position += new Vector3(7f, 0, 0);
                            }
                            //Spawn a spinning circle pointing downwards.
                            Instantiate(circleSpikesTop, new Vector2(blockPos.position.x + minDistance,
                                            2.9f), Quaternion.identity);

                            //LINE 1
                            Instantiate(spawnZone, new Vector2(blockPos.position.x + zoneMinDistance,
                                                0f), Quaternion.identity);


                            mainColorLineActivation = false;
                            verticalPetalActivation = false;
                            DiagonalFrontActivation = false;
                            circleBotActivation = false;
                            circleTopActivation = true;
                            snakeActivation = false;
                            oppositeDiagActivation = false;

                            return;
                        }
                        break;
                    case 7:
                    case 8:
                    case 9:
                        if (verticalPetalActivation == false)
                        {
                            verticalAnalyticAddActivation = true;
                            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
                            {
                                blockPos.transform.position += new Vector3(7f, 0, 0);
                            }

                            //LINE 1
                            float[] shuffle1 = new float[] { -1.75f, 2.75f, 0.5f, 5f };
                            // This uses the same draw-until-distinct permutation as the score-2
                            // line and the same four heights, so this is the regular version of
                            // that starter line.
                            float bluePetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            float redPetal;
                            do
                            {
                                redPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (redPetal == bluePetal);
                            float greenPetal;
                            do
                            {
                                greenPetal = shuffle1[Random.Range(0, shuffle1.Length)];

                            } while (greenPetal == bluePetal || greenPetal == redPetal);
                            float yellowPetal;
                            do
                            {
                                yellowPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (yellowPetal == bluePetal || yellowPetal == redPetal || yellowPetal == greenPetal);
                            Instantiate(spawnZone, new Vector2(blockPos.position.x + zoneMinDistance,
                                            0f), Quaternion.identity);
                            Instantiate(bluePetalPrefab, new Vector2(blockPos.position.x + minDistance,
                                bluePetal), Quaternion.identity);
                            Instantiate(redPetalPrefab, new Vector2(blockPos.position.x + minDistance,
                                redPetal), Quaternion.identity);
                            Instantiate(greenPetalPrefab, new Vector2(blockPos.position.x + minDistance,
                                greenPetal), Quaternion.identity);
                            Instantiate(yellowPetalPrefab, new Vector2(blockPos.position.x + minDistance,
                                yellowPetal), Quaternion.identity);

                            mainColorLineActivation = false;
                            verticalPetalActivation = true;
                            DiagonalFrontActivation = false;
                            circleBotActivation = false;
                            circleTopActivation = false;
                            snakeActivation = false;
                            oppositeDiagActivation = false;
                            return;
                        }
                        break;
                    case 10:
                    case 11:
                    case 12:
                        if (snakeActivation == false)
                        {
                            // The snake counter increments 1.4 s after this call, through Update.
                            snakeAddActivation = true;
                            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
                            {
                                blockPos.transform.position += new Vector3(7f, 0, 0);
                            }

                            //Spawn a snake petal train. 
                            float[] shuffle1 = new float[] { -1.8f, 0.5f, 2.8f, 5.1f };
                            // These heights are 2.3 units apart. The loop below staggers them in x
                            // to form the snake.
                            float bluePetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            float redPetal;
                            do
                            {
                                redPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (redPetal == bluePetal);
                            float greenPetal;
                            do
                            {
                                greenPetal = shuffle1[Random.Range(0, shuffle1.Length)];

                            } while (greenPetal == bluePetal || greenPetal == redPetal);
                            float yellowPetal;
                            do
                            {
                                yellowPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (yellowPetal == bluePetal || yellowPetal == redPetal || yellowPetal == greenPetal);
                            //SPAWN PETAL GROUP
                            GameObject petal1 = Instantiate(bluePetalPrefab, new Vector2(0,
                                bluePetal), Quaternion.identity);
                            GameObject petal2 = Instantiate(redPetalPrefab, new Vector2(0,
                                redPetal), Quaternion.identity);
                            GameObject petal3 = Instantiate(greenPetalPrefab, new Vector2(0,
                                greenPetal), Quaternion.identity);
                            GameObject petal4 = Instantiate(yellowPetalPrefab, new Vector2(0,
                                yellowPetal), Quaternion.identity);

                            // The temporary tag lets FindGameObjectsWithTag collect this group.
                            // Older snake petals still carrying the tag are collected as well.
                            petal1.tag = "SnakePetal";
                            petal2.tag = "SnakePetal";
                            petal3.tag = "SnakePetal";
                            petal4.tag = "SnakePetal";

                            // The search runs while the new petals are still at x 0, before any of
                            // them are moved.
                            snakeGroup = GameObject.FindGameObjectsWithTag("SnakePetal");
                            //LINE 1
                            Instantiate(spawnZone, new Vector2(blockPos.position.x + zoneMinDistance,
                                            0f), Quaternion.identity);
                            GameObject player = GameObject.FindGameObjectWithTag("Player");
                            foreach (GameObject snake in snakeGroup)
                            {
                                // Only petals more than 2 units behind the player lose the snake
                                // tag. A petal closer than that keeps it for the next search.
                                if (snake.transform.position.x + 2f < player.transform.position.x)
                                {
                                    snake.gameObject.tag = "Petal";
                                }


                                // Heights -1.8 and 2.8 move 0.4 units before the obstacle line,
                                // and 0.5 and 5.1 move 0.3 units past it. The result zigzags with
                                // a 0.7-unit step. For example, with blockPos.x 10 and minDistance
                                // 5, the petals sit at x 14.6 and 15.3.
                                if (snake.transform.position.y == -1.8f)
                                {
                                    snake.transform.position = new Vector2(blockPos.position.x + minDistance - 0.4f
                                        , -1.8f);

                                }
                                else if (snake.transform.position.y == 0.5f)
                                {
                                    snake.transform.position = new Vector2(blockPos.position.x + minDistance + 0.3f
                                        , 0.5f);

                                }
                                else if (snake.transform.position.y == 2.8f)
                                {
                                    snake.transform.position = new Vector2(blockPos.position.x + minDistance - 0.4f
                                        , 2.8f);

                                }
                                else if (snake.transform.position.y == 5.1f)
                                {
                                    snake.transform.position = new Vector2(blockPos.position.x + minDistance + 0.3f
                                        , 5.1f);

                                }


                            }

                            mainColorLineActivation = false;
                            verticalPetalActivation = false;
                            DiagonalFrontActivation = false;
                            circleBotActivation = false;
                            circleTopActivation = false;
                            snakeActivation = true;
                            oppositeDiagActivation = false;
                            return;
                        }
                        break;
                    case 13:
                        //LINES ARE FLIPPED BELOW
                        if (DiagonalFrontActivation == false)
                        {
                            diagonalPetalAddActivation = true;
                            // Case 13 only runs when the last type was not a front diagonal, so
                            // this shift of 5 happens only when an opposite diagonal came just
                            // before.
                            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
                            {
                                blockPos.transform.position += new Vector3(5f, 0, 0);
                            }

                            // The diagonal ignores minDistance. Its zone, spikes and petals use
                            // fixed offsets from blockPos.
                            Instantiate(spawnZone, new Vector2(blockPos.position.x + 5f,
                                            0f), Quaternion.identity);


                            // Spikes sit at the low start (x + 5.3, y -1.96) and at the high end
                            // (x + 13.95, y 4.85), which frames a rising line of petals.
                            Instantiate(circleSpike, new Vector2(blockPos.position.x + 5.3f,
                                            -1.96f), Quaternion.identity);
                            Instantiate(circleSpike, new Vector2(blockPos.position.x + 13.95f,
                                            4.85f), Quaternion.identity);

                            //LINE 1
                            float[] shuffle1 = new float[] { -0.31f, 0.76f, 1.85f, 2.95f };
                            // These heights are about 1.1 units apart and are used only as slot
                            // keys. The loop below moves each petal 0.1 units higher, onto its
                            // final height.
                            float bluePetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            float redPetal;
                            do
                            {
                                redPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (redPetal == bluePetal);
                            float greenPetal;
                            do
                            {
                                greenPetal = shuffle1[Random.Range(0, shuffle1.Length)];

                            } while (greenPetal == bluePetal || greenPetal == redPetal);
                            float yellowPetal;
                            do
                            {
                                yellowPetal = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (yellowPetal == bluePetal || yellowPetal == redPetal || yellowPetal == greenPetal);

                            //SPAWN PETAL GROUP
                            GameObject petal1 = Instantiate(bluePetalPrefab, new Vector2(0,
                                bluePetal), Quaternion.identity);
                            GameObject petal2 = Instantiate(redPetalPrefab, new Vector2(0,
                                redPetal), Quaternion.identity);
                            GameObject petal3 = Instantiate(greenPetalPrefab, new Vector2(0,
                                greenPetal), Quaternion.identity);
                            GameObject petal4 = Instantiate(yellowPetalPrefab, new Vector2(0,
                                yellowPetal), Quaternion.identity);

                            petal1.tag = "DiagonalPetal";
                            petal2.tag = "DiagonalPetal";
                            petal3.tag = "DiagonalPetal";
                            petal4.tag = "DiagonalPetal";



                            // The result overwrites diagonalPetals, which the score-0/1 starter
                            // layout also uses.
                            diagonalPetals = GameObject.FindGameObjectsWithTag("DiagonalPetal");
                            GameObject player = GameObject.FindGameObjectWithTag("Player");
                            foreach (GameObject petal in diagonalPetals)
                            {

                                // This retag happens before the move, so the new petals are tested
                                // at x 0. A petal more than 2 units behind the player leaves the
                                // group.
                                if (petal.transform.position.x + 2f < player.transform.position.x)
                                {
                                    petal.gameObject.tag = "Petal";
                                }

                                //check x and change position accoriding to y value.
                                if (petal.transform.position.y == -0.31f)
                                {
                                    // The x steps from +6.5 to +12.6 as the key height rises,
                                    // forming a diagonal that climbs left to right. Because the
                                    // final y is 0.1 higher than the key, a petal placed here no
                                    // longer matches any key in a later search even if it keeps
                                    // its tag.
                                    petal.transform.position = new Vector2(blockPos.position.x + 6.5f
                                        , -0.21f);

                                }
                                else if (petal.transform.position.y == 0.76f)
                                {
                                    petal.transform.position = new Vector2(blockPos.position.x + 8.6f
                                        , 0.86f);

                                }
                                else if (petal.transform.position.y == 1.85f)
                                {
                                    petal.transform.position = new Vector2(blockPos.position.x + 10.6f
                                        , 1.95f);

                                }
                                else if (petal.transform.position.y == 2.95f)
                                {
                                    petal.transform.position = new Vector2(blockPos.position.x + 12.6f
                                        , 3.05f);

                                }
                            }

                            mainColorLineActivation = false;
                            verticalPetalActivation = false;
                            DiagonalFrontActivation = true;
                            circleBotActivation = false;
                            circleTopActivation = false;
                            snakeActivation = false;
                            oppositeDiagActivation = false;

                            return;
                        }
                        break;
                    case 14:
                        if (oppositeDiagActivation == false)
                        {
                            oppositeDiagAddActivation = true;
                            // Case 14 only runs when the last type was not an opposite diagonal,
                            // so this shift of 5 happens only when a front diagonal came just
                            // before.
                            if (DiagonalFrontActivation == true || oppositeDiagActivation == true)
                            {
                                blockPos.transform.position += new Vector3(5f, 0, 0);
                            }

                            // The spikes are mirrored from case 13, with the high spike near (x +
                            // 5.5) and the low spike far (x + 14), framing a descending line.
                            Instantiate(circleSpike, new Vector2(blockPos.position.x + 5.5f,
                                            4.85f), Quaternion.identity);
                            Instantiate(circleSpike, new Vector2(blockPos.position.x + 14f,
                                            -1.96f), Quaternion.identity);
                            Instantiate(spawnZone, new Vector2(blockPos.position.x + 5f,
                                            0f), Quaternion.identity);

                            // These heights are 1.1 units apart. They serve as both the slot key
                            // and the final y, because the loop below keeps y unchanged.
                            float[] shuffle1 = new float[] { 0.24f, 1.34f, 2.44f, 3.54f };
                            float bluePetal4 = shuffle1[Random.Range(0, shuffle1.Length)];
                            float redPetal4;
                            do
                            {
                                redPetal4 = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (redPetal4 == bluePetal4);
                            float greenPetal4;
                            do
                            {
                                greenPetal4 = shuffle1[Random.Range(0, shuffle1.Length)];

                            } while (greenPetal4 == bluePetal4 || greenPetal4 == redPetal4);
                            float yellowPetal4;
                            do
                            {
                                yellowPetal4 = shuffle1[Random.Range(0, shuffle1.Length)];
                            } while (yellowPetal4 == bluePetal4 || yellowPetal4 == redPetal4 ||
                                        yellowPetal4 == greenPetal4);

                            //SPAWN PETAL GROUP
                            GameObject petal1 = Instantiate(bluePetalPrefab, new Vector2(0,
                                bluePetal4), Quaternion.identity);
                            GameObject petal2 = Instantiate(redPetalPrefab, new Vector2(0,
                                redPetal4), Quaternion.identity);
                            GameObject petal3 = Instantiate(greenPetalPrefab, new Vector2(0,
                                greenPetal4), Quaternion.identity);
                            GameObject petal4 = Instantiate(yellowPetalPrefab, new Vector2(0,
                                yellowPetal4), Quaternion.identity);

                            petal1.tag = "OppositeDiag";
                            petal2.tag = "OppositeDiag";
                            petal3.tag = "OppositeDiag";
                            petal4.tag = "OppositeDiag";



                            // This collects every object tagged "OppositeDiag", including any left
                            // from the score-0/1 starter layout that are still tagged.
                            oppositePetals = GameObject.FindGameObjectsWithTag("OppositeDiag");
                            GameObject player = GameObject.FindGameObjectWithTag("Player");
                            foreach (GameObject opp in oppositePetals)
                            {
                                // A petal more than 2 units behind the player is retagged "Petal"
                                // so that later opposite-diagonal searches skip it.
                                if (opp.transform.position.x + 2f < player.transform.position.x)
                                {
                                    opp.gameObject.tag = "Petal";
                                }



                                //check x and change position accoriding to y value.
                                if (opp.transform.position.y == 0.24f)
                                {
                                    // The lowest height goes farthest out at +13 and the highest
                                    // nearest at +7, in steps of 2 units, so the line descends
                                    // left to right. Example: blockPos.x 20 puts y 3.54 at x 27
                                    // and y 0.24 at x 33.
                                    opp.transform.position = new Vector2(blockPos.position.x + 13f
                                        , 0.24f);

                                }
                                else if (opp.transform.position.y == 1.34f)
                                {
                                    opp.transform.position = new Vector2(blockPos.position.x + 11f
                                        , 1.34f);

                                }
                                else if (opp.transform.position.y == 2.44f)
                                {
                                    opp.transform.position = new Vector2(blockPos.position.x + 9f
                                        , 2.44f);

                                }
                                else if (opp.transform.position.y == 3.54f)
                                {
                                    opp.transform.position = new Vector2(blockPos.position.x + 7f
                                        , 3.54f);

                                }
                            }
                            mainColorLineActivation = false;
                            verticalPetalActivation = false;
                            DiagonalFrontActivation = false;
                            circleBotActivation = false;
                            circleTopActivation = false;
                            snakeActivation = false;
                            oppositeDiagActivation = true;
                            return;
                        }
                        break;
                    default:
                        pattern = Random.Range(1, 15);
                        break;
                }
            }

        }
    }

    //TIMERS
    IEnumerator resetVerticalAnalytics()
    {
        // The counter is zeroed 1.6 s after Update first sees it nonzero. Update restarts this
        // coroutine every frame while the counter is above 0.
        yield return new WaitForSeconds(1.6f);
        verticalPetalsAnalytic = 0;
    }
    IEnumerator resetCircleTopAnalytics()
    {
        yield return new WaitForSeconds(1.6f);
        circleTopPetalsAnalytic = 0;
    }
    IEnumerator resetCircleBotAnalytics()
    {
        yield return new WaitForSeconds(1.6f);
        circleBotPetalsAnalytic = 0;
    }
    IEnumerator resetSnakeAnalytics()
    {
        yield return new WaitForSeconds(1.6f);
        snakePetalsAnalytic = 0;
    }
    IEnumerator resetDiagonalAnalytics()
    {
        // Both diagonal counters stay live for 3.5 s instead of 1.6 s, matching the longer
        // diagonal layouts.
        yield return new WaitForSeconds(3.5f);
        diagonalPetalsAnalytic = 0;
    }
    IEnumerator resetOppositeDiagonalAnalytics()
    {
        yield return new WaitForSeconds(3.5f);
        OppositeDiagonalPetalsAnalytic = 0;
    }
    IEnumerator AddVerticalAnalytic()
    {
        // The increment lands 1.4 s after Update consumes the spawn flag. From that point the
        // counter is nonzero and a death is attributed to this type until a reset zeroes it.
        yield return new WaitForSeconds(1.4f);
        verticalPetalsAnalytic++;
    }
    IEnumerator AddCircleTopAnalytic()
    {
        yield return new WaitForSeconds(1.4f);
        circleTopPetalsAnalytic++;
    }
    IEnumerator AddCircleBotAnalytic()
    {
        yield return new WaitForSeconds(1.4f);
        circleBotPetalsAnalytic++;
    }
    IEnumerator AddSnakeAnalytic()
    {
        yield return new WaitForSeconds(1.4f);
        snakePetalsAnalytic++;
    }
    IEnumerator AddDiagonalFrontAnalytic()
    {
        yield return new WaitForSeconds(1.4f);
        diagonalPetalsAnalytic++;
    }
    IEnumerator AddOppDiagonalAnalytic()
    {
        yield return new WaitForSeconds(1.4f);
        OppositeDiagonalPetalsAnalytic++;
    }
}
