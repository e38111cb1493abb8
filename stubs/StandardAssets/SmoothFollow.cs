// Stand-in for Unity Standard Assets' Utility SmoothFollow: a plain camera follow that keeps its
// object behind and above the target, looking at it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10.0f;
        public float height = 5.0f;

        void LateUpdate()
        {
            if (target == null) return;
            transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
            transform.LookAt(target);
        }
    }
}
