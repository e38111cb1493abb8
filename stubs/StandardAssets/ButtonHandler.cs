// Stand-in for Unity Standard Assets' CrossPlatformInput ButtonHandler: an on-screen button whose
// axis value the game sets back to neutral.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class ButtonHandler : MonoBehaviour
    {
        public float axisValue;

        public void SetAxisNeutralState()
        {
            axisValue = 0;
        }
    }
}
