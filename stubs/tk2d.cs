// Stand-in for 2D Toolkit's runtime types (tk2d*), with the members that the game's scripts use.
// Nothing is drawn: text, bars and buttons only keep their values.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    // Rebuilds the mesh in tk2d; there is no mesh here.
    public void Commit() { }
}

public class tk2dUIProgressBar : MonoBehaviour
{
    float value;
    // Kept within 0..1, as tk2d keeps it.
    public float Value { get { return value; } set { this.value = System.Math.Clamp(value, 0f, 1f); } }
}

public class tk2dUIScrollbar : MonoBehaviour
{
    public Transform thumbTransform;
    public tk2dUIProgressBar highlightProgressBar;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    // Stops the clip in tk2d; no clip plays here.
    public void Pause() { }
}

// A click sends messageName to targetObject; the host does the clicking.
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
