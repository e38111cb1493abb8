/*
 * While A is held, applies an impulse explosion force to this object's Rigidbody every frame,
 * centred on its own position, using the set force, radius and lift.
 */
using UnityEngine;

public class ExplosionBlast : MonoBehaviour
{

    public float _f_explosionForce = 10F;
    public float _f_explosionRadius = 5f;
    public float _f_liftUpwards = 0.1F;

    private void OnCollisionEnter(Collision other)
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetKey(KeyCode.A))
        {
            Debug.Log("missile agaya");
            GetComponent<Rigidbody>().AddExplosionForce(_f_explosionForce, transform.position, _f_explosionRadius, _f_liftUpwards, ForceMode.Impulse);            
        }
    }
}
