/*
 * Places the opponent cars on their spawn points frozen, then releases them to race. Start shows
 * the track and spawn parent and places the cars. While E is held the cars are re-placed every
 * frame, and while Z is held they are released. AICars and VechiclesPositions are paired by index,
 * so the positions array needs at least as many entries as there are cars.
 */
using UnityEngine;

public class AICarsManager : MonoBehaviour {

    [Header("Track")]
    public GameObject Track;

    [Header("Spawn Parent")]
    public GameObject SpawnParent;

    [Header("AI Vechicles")]
    public GameObject[] AICars;

    [Header("Vechicle's Spawn Position")]
    public Transform[] VechiclesPositions;


    // Use this for initialization
    void Start () {
       
        Track.SetActive(true);
        SpawnParent.SetActive(true);
        CreateOpponentVehicles();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.E))
        {
            CreateOpponentVehicles();
        }

        if (Input.GetKey(KeyCode.Z))
        {
            StartRaceForOpponents();
        }
    }
    
    public void StartRaceForOpponents()
    {
        for (int i = 0; i < AICars.Length; i++)
        {
            AICars[i].GetComponent<Rigidbody>().isKinematic = false;
            AICars[i].GetComponent<FollowAI>().enabled = true;
        }
    }

    public void CreateOpponentVehicles()
    {
        for(int i=0;i< AICars.Length; i++)
        {
            // Unparenting keeps each car alive when SpawnParent, with its children, is destroyed
            // one second later.
            AICars[i].transform.parent = null;
            AICars[i].SetActive(true);
            AICars[i].transform.position = VechiclesPositions[i].position;
            AICars[i].transform.rotation = VechiclesPositions[i].rotation;
            // A kinematic body ignores physics, so the car stays on its spawn point until
            // StartRaceForOpponents clears this flag and enables FollowAI.
            AICars[i].GetComponent<Rigidbody>().isKinematic = true;
            AICars[i].GetComponent<FollowAI>().enabled = false;
            Destroy(SpawnParent, 1.0f);
            
        }
    }


    
}
