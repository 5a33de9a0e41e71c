/*
 * Pulses the x and y scale between about 0.8 and 0.9 at 0.5 units per second. checkScale flips the
 * direction only when a bound is crossed, so the object does not jitter at either edge.
 */
using UnityEngine;

public class ScaleBackButton : MonoBehaviour {

    bool scaleLoop;
    bool checkScale;

    // Use this for initialization
    void Start()
    {
        scaleLoop = true;
        checkScale = true;
    }

    // Update is called once per frame
    void Update()
    {
        float scale = Time.deltaTime * 0.5f;
        if (transform.localScale.x >= 0.9 && checkScale)
        {
            checkScale = false;
            scaleLoop = false;
        }
        if (transform.localScale.x <= 0.8 && !checkScale)
        {
            checkScale = true;
            scaleLoop = true;
        }
        if (scaleLoop)
        {
            transform.localScale += new Vector3(scale, scale, 0.0f);
        }
        else
        {
            transform.localScale -= new Vector3(scale, scale, 0.0f);
        }
    }
}
