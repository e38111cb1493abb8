/*
 * On Start, spawns objToInstantiate at this object's position and copies this object's rotation
 * onto it.
 */
using UnityEngine;

public class FireWorks : MonoBehaviour
{
    public GameObject objToInstantiate;

    void Start()
    {
        GameObject particle = Instantiate(objToInstantiate , transform.position, Quaternion.identity);
        particle.transform.eulerAngles = this.transform.eulerAngles;
    }
}
