// Stand-in for Thinkscroller's ScrollLayer component: nothing is drawn, the layer only keeps the
// scroll speed it is given, where the host can read it.
using UnityEngine;

namespace ThinksquirrelSoftware.Thinkscroller
{
    public class ScrollLayer : MonoBehaviour
    {
        public float scrollMod { get; private set; }
        public void SetScrollMod(float mod) { scrollMod = mod; }
    }
}
