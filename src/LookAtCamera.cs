/*
 * Turns this object every frame so its forward axis points at CameraObj.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    public GameObject CameraObj;

    void Update()
    {
        transform.LookAt(CameraObj.transform);
    }
}
