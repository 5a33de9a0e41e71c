using UnityEngine;
using System.Collections;

/// <summary>
/// The player. A tap jumps while the run is on; contacts with the ground, obstacles, coins, items
/// and level triggers are passed on to LevelManager.
/// </summary>
public class Character : MonoBehaviour {

    //Set when the last life is lost and while rage or fast mode runs
    public static bool isDie;
    public static bool checkRageMode;

    //Upward velocity of a jump
    private float jumpVelocity = 25f;

    void Start () {
        // Statics outlive a scene load, so a run never starts dead or in rage mode.
        isDie = false;
        checkRageMode = false;
    }

    void Update () {
        if (Input.GetMouseButtonDown(0) && LevelManager.startGame && !isDie && !checkRageMode)
        {
            rigidbody.velocity = new Vector3(0, jumpVelocity, 0);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        string tag = collision.gameObject.tag;
        // Landing on the ground starts the run
        if (tag == "Base")
        {
            LevelManager.startGame = true;
        }
        //Crashed with an obstacle: lose 1 life, respawn while lives are left
        else if ((tag == "Enemy" || tag == "Dog") && !isDie)
        {
            stopScroll();
            LevelManager level = LevelManager.Instance;
            level.currentLife -= 1;
            if (level.currentLife > 0)
            {
                level.Revert();
            }
            level.updateLife();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        string tag = other.gameObject.tag;
        LevelManager level = LevelManager.Instance;
        //In rage mode obstacles are killed
        if ((tag == "Enemy" || tag == "Dog") && checkRageMode)
        {
            LevelManager.kill++;
            Destroy(other.gameObject);
        }
        else if (tag == "Coin")
        {
            LevelManager.coin++;
            level.UpdateCoin();
            if (!checkRageMode)
            {
                level.increaseRageMode();
            }
            Destroy(other.gameObject);
        }
        else if (tag == "Item")
        {
            level.IncreaseLife();
            Destroy(other.gameObject);
        }
        else if (tag == "Level")
        {
            level.RandomLevel();
        }
    }

    //Stop background, obstacles and base; RevertLife sets them going again
    public void stopScroll()
    {
        sc.speed = 0;
        sc1.speed = 0;
        LevelManager.obstacleVelocity = 0;
        LevelManager.obstacleVelocityReverse = 0;
        LevelManager.baseVelocity = 0;
    }

    //Blink for about a second after rage or fast mode ends
    public void twinkling()
    {
        StartCoroutine(Twinkle());
    }

    IEnumerator Twinkle()
    {
        for (int i = 0; i < 10; i++)
        {
            renderer.enabled = !renderer.enabled;
            yield return new WaitForSeconds(0.1f);
        }
        renderer.enabled = true;
    }
}
