/*
 * Runs one play session of a side-scrolling runner: Start loads the bought items and the coin
 * total from CryptoPlayerPrefs, and the first tap turns on physics and normal speeds. After that,
 * Update adds distance and score over time and raises speeds at distance thresholds. Other scripts
 * read its public statics (velocities, startGame, isGameOver, distance, score, coin) and call back
 * into it to spawn level prefabs, change lives and fill the rage bar. Rage mode comes from a full
 * bar or from item1 at start; either way it swaps in rage speeds and a rage level, and an 8-second
 * coroutine then restores normal play. When lives run out it either revives once through item2, or
 * it stops scrolling, saves coins, clears all items and shows the result board.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Other scripts reach it through Instance; Start stores the first started instance in myInstance,
/// and later ones only log a warning.
/// </summary>
public class LevelManager : MonoBehaviour {

    // Level gameobject with different obstacles and coins
    public GameObject level0;
    public GameObject level1;
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
    public GameObject level6;
    public GameObject level7;
    public GameObject level8;
    public GameObject level9;
    public GameObject level10;
    public GameObject level11;
    /// <summary>
    /// Spawned instead of a random level while Character.checkRageMode is set, and by ResetLevel at
    /// a fixed position further left.
    /// </summary>
    public GameObject rageModeLevel;
    /// <summary>
    /// Holds the last normal level spawned by RandomLevel; rage levels are never stored here.
    /// </summary>
    public GameObject levelActive;
    // Number of maximum life
    private int maxLife = 5;
    //Number of current life of player
    public int currentLife = 4;
    //List life obj. In game, if you crash with an obstacle, you have to lost 1 life
    private ArrayList listLife = new ArrayList();

    //For rageMode and multi buy
    private bool fastSpeedMode;

    /// <summary>
    /// Gates the distance count here and the movement in ObstacleEffect; Start and Gameover clear
    /// it.
    /// </summary>
    public static bool startGame;

    //Ref to character object and character script
    public Character character;
    /// <summary>
    /// Switched between kinematic trigger and physics body during rage mode, and repositioned on
    /// rage start and on respawn.
    /// </summary>
    public GameObject characterObj;

    public GameObject baseStart;

    /// <summary>
    /// Hidden on the first tap.
    /// </summary>
    public GameObject help;

    /// <summary>
    /// Static count of started managers; a count above one only logs a warning and skips setting
    /// myInstance.
    /// </summary>
    private static int instances;

    /// <summary>
    /// The rage effect is shown for 1 s and the flash for 0.2 s each time the rage bar fills.
    /// </summary>
    public GameObject effectRageMode;
    public GameObject flash;

    //Ref to Layer X and Layer Y of ScrollingBackground (grass and background)
    public ThinksquirrelSoftware.Thinkscroller.ScrollLayer layerX;
    public ThinksquirrelSoftware.Thinkscroller.ScrollLayer layerY;

    //Ref to Textmesh showing score and Coin
    public tk2dTextMesh scoreText;
    public tk2dTextMesh coinText;
    public tk2dTextMesh distanceText;
    /// <summary>
    /// Rage bar; increaseRageMode adds fillRageSpeed per call and starts rage only when Value
    /// equals 1.
    /// </summary>
    public tk2dUIProgressBar progressBar;

    //Base velocity and obtacles velocity in game
    private float speedBaseAfterRageMode;
    /// <summary>
    /// ResetVelocity sets this pair back to the normal values, so the first tap, the end of fast
    /// mode and a respawn all drop back to base pace.
    /// </summary>
    private float speedObstacleAfterRageMode;
    private float speedBgRageModeX = 12.5f;
    private float speedBgRageModeY = 10.5f;
    private float speedBgNormalX = 6.5f;
    private float speedBgNormalY = 5.5f;
    /// <summary>
    /// Rage speeds are about 3.92 times the normal ones for obstacles and base (117.56 / 30, 96.01
    /// / 24.5).
    /// </summary>
    private float speedObstacleRageMode = 117.56f;
    private float speedObstacleRageModeReverse = 70.56f;
    private float speedBaseRageMode = 96.01f;
    private float speedObstacleNormal = 30f;
    private float speedObstacleNormalReverse = 22f;
    private float speedBaseNormal = 24.5f;

    //static speed of background, obtacles ,base to apply give another Script
    public static float bgVelocity;
    /// <summary>
    /// Read by the moving objects every frame; StopScroll sets all three velocities to 0 to freeze
    /// them.
    /// </summary>
    public static float obstacleVelocity;
    public static float obstacleVelocityReverse;
    public static float baseVelocity;

    //static distance, score, kill ,coin to apply give another Script
    public static int distance;
    /// <summary>
    /// Only reset here; Result shows it.
    /// </summary>
    public static int kill;
    /// <summary>
    /// Grows by deltaTime * 30; each time it passes 3 (a little over 0.1 s) distance rises by 10
    /// and it restarts at 0.
    /// </summary>
    private float timer;
    public static int score;
    public static int coin;
    /// <summary>
    /// Saved total at run start, so Result shows coin - oldCoin as the coins earned this run.
    /// </summary>
    public static int oldCoin;
    private float currentSpeed;

    //checkValue
    public static bool isGameOver;

    //Ref to Result obj to show result of game
    public GameObject resultObj;

    //Ref to AudioManager script
    public AudioManager audioManager;

    //To raise the speed once per level up
    private bool increaseSpeed1, increaseSpeed2, increaseSpeed3, increaseSpeed4, increaseSpeed5;

    // item
    public static int rageModeStart;
    /// <summary>
    /// Item flags from keys item1 to item4, where 1 means bought; extraLife grants one revive and
    /// RevertLife clears it once used.
    /// </summary>
    public static int extraLife;
    public static int fillRage;
    public static int bonusLife;
    /// <summary>
    /// Dimmed to 0.2 while earned rage mode runs and set to 1.5 when it ends.
    /// </summary>
    public Light pointLight;
    /// <summary>
    /// Bar increment per increaseRageMode call: 0.04 with item3, otherwise 0.02.
    /// </summary>
    private float fillRageSpeed;

    private static LevelManager myInstance = null;

    /// <summary>
    /// Falls back to FindObjectOfType while nothing is stored, so callers can use it before Start
    /// has run.
    /// </summary>
    public static LevelManager Instance {
        get {
            if (myInstance == null) {
                myInstance = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            }

            return myInstance;
        }
    }

    void Start()
    {
        Application.targetFrameRate = 60;
        // Gameover and Result's ResetShop set these keys to 0, so each purchase lasts a single
        // run.
        rageModeStart = CryptoPlayerPrefs.GetInt("item1");
        extraLife = CryptoPlayerPrefs.GetInt("item2");
        fillRage = CryptoPlayerPrefs.GetInt("item3");
        bonusLife = CryptoPlayerPrefs.GetInt("item4");
        if (bonusLife == 1)
            currentLife = 4;
        if (fillRage == 1)
            fillRageSpeed = 0.04f;
        else
            fillRageSpeed = 0.02f;
        startGame = false;
        // The character hangs without gravity until the first tap in Update.
        character.rigidbody.useGravity = false;
        character.rigidbody.isKinematic = true;
        distance = 0;
        kill = 0;
        timer = 0;
        isGameOver = false;
        increaseSpeed1 = false;
        increaseSpeed2 = false;
        increaseSpeed3 = false;
        increaseSpeed4 = false;
        increaseSpeed5 = false;
        // Always 0 here, since distance was just reset.
        score = distance * 10;
        UpdateScore();
        coin = CryptoPlayerPrefs.GetInt("coin");
        oldCoin = coin;
        UpdateCoin();
        // Creates all five icons first, because updateLife indexes listLife 0 to 4; with
        // currentLife 4 it leaves icons 0 to 3 visible.
        for (int i = 0; i < maxLife; i++) {
            drawLife(i);
            if (i == maxLife - 1) {
                updateLife();
            }
        }
        instances++;
        if (instances > 1) {
            Debug.Log("Warning: There are more than one Level Generator at the level");
        }
        else {
            myInstance = this;
        }
        // RevertLife sets the same two speeds again after a respawn.
        sc.speed = 0.37f;
        sc1.speed = 0.1f;
        progressBar.Value = 0;
        
        // The background layers stand still until the first tap sets normal speeds.
        layerX.SetScrollMod(0);
        layerY.SetScrollMod(0);
        effectRageMode.SetActive(false);
        flash.SetActive(false);
    }

    void Update()
    {
        // First tap: enable gravity, hide help and set normal speeds. With item1 it also sets
        // startGame and goes straight into fast mode.
        if (Input.GetMouseButtonDown(0) && !isGameOver && !startGame)
        {
            character.rigidbody.useGravity = true;
            character.rigidbody.isKinematic = false;
            help.SetActive(false);
            ResetVelocity();
            if(rageModeStart==1){
                startGame = true;
                FastSpeedMode();
            }
        }
        if (!isGameOver && startGame)
        {
            // At 60 fps each frame adds about 0.5, so a step of 10 distance happens roughly every
            // 7 frames.
            timer += Time.deltaTime * speedObstacleNormal;
            if (timer > 3)
            {
                distance += 10;
                // 10 points per step normally, 28 while rageModeStart is still 1, which
                // StopFastSpeedMode clears 8 s in.
                if (rageModeStart == 0)
                {
                    score += 10;
                }
                else
                {
                    score += 28;
                }
                UpdateScore();
                timer = 0;
            }
        }
        // Called every frame, even before the start and after game over; the increaseSpeed flags
        // keep each band to a single step.
        UpdateSpeed();
    }

    //When the player runs further, the game will be faster
    public void UpdateSpeed()
    {
        // Each distance band raises speeds by 5% once, e.g. obstacle speed 30 -> 31.5 -> 33.075.
        // The after-rage speeds take the same step, also during rage, so stopRageMode resumes at
        // this pace instead of the base or the rage one.
        if (distance > 500 && distance <= 999 && !increaseSpeed1)
        {
            // Distance moves in steps of 10, so this first band begins at 510.
            bgVelocity += bgVelocity * 0.05f;
            obstacleVelocity += obstacleVelocity * 0.05f;
            baseVelocity += baseVelocity * 0.05f;
            sc.speed += sc.speed * 0.05f;

            speedObstacleAfterRageMode += speedObstacleAfterRageMode * 0.05f;
            speedBaseAfterRageMode += speedBaseAfterRageMode * 0.05f;

            // Without the flag the band would compound 5% on every frame spent inside it.
            increaseSpeed1 = true;
        }
        else if (distance > 1000 && distance <= 1499 && !increaseSpeed2)
        {
            bgVelocity += bgVelocity * 0.05f;
            obstacleVelocity += obstacleVelocity * 0.05f;
            baseVelocity += baseVelocity * 0.05f;
            sc.speed += sc.speed * 0.05f;

            speedObstacleAfterRageMode += speedObstacleAfterRageMode * 0.05f;
            speedBaseAfterRageMode += speedBaseAfterRageMode * 0.05f;
            increaseSpeed2 = true;
        }
        else if (distance > 1500 && distance <= 2499 && !increaseSpeed3)
        {
            bgVelocity += bgVelocity * 0.05f;
            obstacleVelocity += obstacleVelocity * 0.05f;
            baseVelocity += baseVelocity * 0.05f;
            sc.speed += sc.speed * 0.05f;

            speedObstacleAfterRageMode += speedObstacleAfterRageMode * 0.05f;
            speedBaseAfterRageMode += speedBaseAfterRageMode * 0.05f;
            increaseSpeed3 = true;
        }
        else if (distance > 2500 && !increaseSpeed5)
        {
            bgVelocity += bgVelocity * 0.5f;
            obstacleVelocity += obstacleVelocity * 0.05f;
            baseVelocity += baseVelocity * 0.05f;
            sc.speed += sc.speed * 0.05f;

            speedObstacleAfterRageMode += speedObstacleAfterRageMode * 0.05f;
            speedBaseAfterRageMode += speedBaseAfterRageMode * 0.05f;
            increaseSpeed5 = true;
        }
    }

    /// <summary>
    /// tk2d text meshes show a new string only after Commit; UpdateCoin below works the same way.
    /// </summary>
    public void UpdateScore()
    {
        scoreText.text = score + "";
        scoreText.Commit();
    }
    public void UpdateCoin()
    {
        coinText.text = coin + "";
        coinText.Commit();
    }

    void UpdateSpeedBackground()
    {
        sc.speed += 0.1f;
    }

    //Set active with number of life current, if the player has enough life, he can continue play
    public void updateLife()
    {
        // First shows all five icons, then hides indices currentLife to 4; for example,
        // currentLife 2 leaves icons 0 and 1. At 0 all are hidden, and at 5 none are.
        if (currentLife >= 0)
        {
            for (int i = 0; i <= 4; i++)
            {
                GameObject t = (GameObject)listLife[i];
                t.SetActive(true);
            }
            for (int i = currentLife; i <= 4; i++)
            {
                GameObject t = (GameObject)listLife[i];
                t.SetActive(false);
            }
        }

        //Else, stop all game, save coin and reset bought items, then show result board
        if (currentLife <= 0 && !isGameOver)
        {
            // Without extraLife the run ends: the character dies and stops scrolling, and
            // isGameOver keeps this block from running twice.
            if (extraLife == 0)
            {
                Character.isDie = true;
                character.stopScroll();
                audioManager.MCDie();
                StartCoroutine(Gameover());
                isGameOver = true;
            }
            else
            {
                // Revive with one life and a visible first icon; RevertLife clears extraLife after
                // 1 s, so this happens once per run.
                currentLife = 1;
                GameObject t = (GameObject)listLife[0];
                t.SetActive(true);
                Revert();
            }
        }
    }

    //Draw life object on screen
    void drawLife(int i)
    {
        // Icons sit 3 units apart from x -7.5, so the five span -7.5 to 4.5. The white copy sits
        // at z -0.5 instead of -0.51 and is not kept in listLife, so updateLife never hides it.
        GameObject life = (GameObject)Instantiate(Resources.Load("life"));
        float position = -7.5f + i * 3;
        life.transform.position = new Vector3(position, 14.5f, -0.51f);
        listLife.Add(life);
        GameObject whiteLife = (GameObject)Instantiate(Resources.Load("life_w"));
        whiteLife.transform.position = new Vector3(position, 14.5f, -0.5f);
    }

    //Get one item life
    public void IncreaseLife()
    {
        // At the cap of maxLife (5) a life pickup is ignored.
        if (currentLife < maxLife)
        {
            currentLife += 1;
            updateLife();
        }
    }

    IEnumerator Gameover() {
        // After 1.5 s it stops the layers and clears startGame, saves coins, clears all four items
        // and shows the result board.
        yield return new WaitForSeconds(1.5f);
        layerX.SetScrollMod(0);
        layerY.SetScrollMod(0);
        startGame = false;

        // Coins are saved here, when the run ends.
        CryptoPlayerPrefs.SetInt("coin", coin);

        CryptoPlayerPrefs.SetInt("item1", 0);
        CryptoPlayerPrefs.SetInt("item2", 0);
        CryptoPlayerPrefs.SetInt("item3", 0);
        CryptoPlayerPrefs.SetInt("item4", 0);

        resultObj.SetActive(true);
    }

    //For rageMode
    public void increaseRageMode()
    {
        // Rage starts only when Value is exactly 1 and the game is not over.
        progressBar.Value += fillRageSpeed;
        if (progressBar.Value == 1 && !isGameOver)
        {
            effectRageMode.SetActive(true);
            StartCoroutine(stopEffectRageMode());
            pointLight.intensity = 0.2f;
            flash.SetActive(true);
            StartCoroutine(stopEffectFlash());
            // Removes enemies, dogs and bases and spawns the rage level.
            Instance.ResetLevel();
            characterObj.rigidbody.useGravity = false;
            characterObj.rigidbody.isKinematic = true;
            characterObj.collider.isTrigger = true;
            // The character is pinned at a fixed spot as a kinematic trigger for the whole rage
            // period.
            characterObj.transform.localPosition = new Vector3(-24.7f, -7.473818f, -0.1f);
            characterObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            currentSpeed = sc.speed;
            RageModeVelocity();
            Character.checkRageMode = true;
            // After 8 s stopRageMode restores speeds, physics, light and an empty bar.
            StartCoroutine(stopRageMode());
        }
    }

    /// <summary>
    /// Same setup as an earned rage mode but without the effects, light change or bar use; Update
    /// calls it on the first tap when item1 is set.
    /// </summary>
    public void FastSpeedMode() {
        if (!isGameOver)
        {
            ResetLevel();
            characterObj.rigidbody.useGravity = false;
            characterObj.rigidbody.isKinematic = true;
            characterObj.collider.isTrigger = true;
            characterObj.transform.localPosition = new Vector3(-24.7f, -7.473818f, -0.1f);
            characterObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            currentSpeed = sc.speed;
            RageModeVelocity();
            Character.checkRageMode = true;
            StartCoroutine(StopFastSpeedMode());
        }
    }
    IEnumerator StopFastSpeedMode()
    {
        // Ends fast mode: clearing rageModeStart drops scoring back to 10 per step, and
        // ResetVelocity returns to base normal speeds rather than the after-rage ones.
        yield return new WaitForSeconds(8);
        Character.checkRageMode = false;
        rageModeStart = 0;
        ResetVelocity();

        characterObj.rigidbody.useGravity = true;
        characterObj.rigidbody.isKinematic = false;
        characterObj.collider.isTrigger = false;
        ClearObstacle();
        character.twinkling();
    }

    IEnumerator stopEffectFlash()
    {
        yield return new WaitForSeconds(0.2f);
        flash.SetActive(false);
    }

    IEnumerator stopEffectRageMode()
    {
        yield return new WaitForSeconds(1.0f);
        effectRageMode.SetActive(false);
    }

    IEnumerator stopRageMode()
    {
        // Restores normal background speeds but the after-rage obstacle and base speeds, so
        // UpdateSpeed steps reached during rage still apply. ClearObstacle runs before physics
        // returns, and the bar restarts at 0.
        yield return new WaitForSeconds(8);
        pointLight.intensity = 1.5f;
        Character.checkRageMode = false;
        layerX.SetScrollMod(speedBgNormalX);
        layerY.SetScrollMod(speedBgNormalY);
        obstacleVelocity = speedObstacleAfterRageMode;
        baseVelocity = speedBaseAfterRageMode;
        obstacleVelocityReverse = speedObstacleNormalReverse;
        characterObj.rigidbody.useGravity = true;
        characterObj.rigidbody.isKinematic = false;
        characterObj.collider.isTrigger = false;
        ClearObstacle();
        progressBar.Value = 0;
        character.twinkling();
    }

    //Set normal speed
    void ResetVelocity()
    {
        layerX.SetScrollMod(speedBgNormalX);
        layerY.SetScrollMod(speedBgNormalY);
        obstacleVelocity = speedObstacleNormal;
        baseVelocity = speedBaseNormal;
        obstacleVelocityReverse = speedObstacleNormalReverse;
        // Also resets the after-rage pair, which discards the UpdateSpeed steps taken so far.
        speedObstacleAfterRageMode = speedObstacleNormal;
        speedBaseAfterRageMode = speedBaseNormal;
    }

    //Set rageMode Speed
    void RageModeVelocity()
    {
        layerX.SetScrollMod(speedBgRageModeX);
        layerY.SetScrollMod(speedBgRageModeY);
        obstacleVelocity = speedObstacleRageMode;
        baseVelocity = speedBaseRageMode;
        obstacleVelocityReverse = speedObstacleRageModeReverse;
    }

    //Create a random level (prefab)
    //if rageMode, create rageMode level
    public void RandomLevel()
    {
        // Integer Random.Range excludes the upper bound, so position is 0 to 11, one per prefab;
        // the roll is also taken in rage mode, where it goes unused.
        int position = Random.Range(0, 12);
        if (Character.checkRageMode == true)
        {
            Instantiate(rageModeLevel, new Vector3(0, -15.14f, -0.1f), transform.rotation);
        }
        else
        {
            if (position == 0)
            {
                levelActive = (GameObject)Instantiate(level0, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 1)
            {
                levelActive = (GameObject)Instantiate(level1, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 2)
            {
                levelActive = (GameObject)Instantiate(level2, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 3)
            {
                levelActive = (GameObject)Instantiate(level3, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 4)
            {
                levelActive = (GameObject)Instantiate(level4, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 5)
            {
                levelActive = (GameObject)Instantiate(level5, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 6)
            {
                levelActive = (GameObject)Instantiate(level6, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 7)
            {
                levelActive = (GameObject)Instantiate(level7, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 8)
            {
                levelActive = (GameObject)Instantiate(level8, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 9)
            {
                levelActive = (GameObject)Instantiate(level9, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 10)
            {
                levelActive = (GameObject)Instantiate(level10, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
            else if (position == 11)
            {
                levelActive = (GameObject)Instantiate(level11, new Vector3(0, -15.14f, -0.1f), transform.rotation);
            }
        }
    }

    //For rageMode
    //Clear all obstacle in current Level and instantiate rageMode level
    public void ResetLevel(){
        // Clears Enemy, Dog and Base tagged objects, then spawns the rage level at x -66.16
        // instead of RandomLevel's x 0.
        ClearObstacle();
        GameObject[] bases = GameObject.FindGameObjectsWithTag("Base");
        for (int i=0; i < bases.Length; i++)
        {
            Destroy(bases[i]);
        }
        Instantiate(rageModeLevel, new Vector3(-66.16336f, -15.00235f, -0.1f), transform.rotation);
    }

    //Clear all obstacle in level current
    public void ClearObstacle()
    {
        // Only Enemy and Dog tags are removed; Base-tagged objects stay.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i=0; i < enemies.Length; i++)
        {
            Destroy(enemies[i]);
        }
        GameObject[] dogs = GameObject.FindGameObjectsWithTag("Dog");
        for (int i = 0; i < dogs.Length; i++)
        {
            Destroy(dogs[i]);
        }
    }

    //Respawn if you are crashed with obstable
    public void Revert()
    {
        // Puts the character back, visible and kinematic, at y 6.22, higher than the rage
        // position; RevertLife takes over from there.
        character.rigidbody.isKinematic = true;
        character.renderer.enabled = true;
        characterObj.transform.localPosition = new Vector3(-24.7f, 6.22f, -0.1f);
        StartCoroutine(RevertLife());
    }

    IEnumerator RevertLife()
    {
        // After 0.5 s everything freezes and gravity returns so the character drops. At 1 s the
        // initial and normal speeds come back, and extraLife is used up.
        yield return new WaitForSeconds(0.5f);
        StopScroll();
        character.rigidbody.isKinematic = false;
        character.rigidbody.useGravity = true;
        yield return new WaitForSeconds(0.5f);
        sc.speed = 0.37f;
        sc1.speed = 0.1f;
        ResetVelocity();
        extraLife = 0;
    }

    //When Respawn (after crashed), Stop all game for a moment
    void StopScroll()
    {
        // Zero speed pauses every mover that reads these statics, such as ObstacleEffect.
        obstacleVelocity = 0;
        baseVelocity = 0;
        obstacleVelocityReverse = 0;
        layerX.SetScrollMod(0);
        layerY.SetScrollMod(0);
    }    
}
