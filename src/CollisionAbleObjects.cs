/*
 * Reacts to collisions with objects whose tag is in tagsToDetect by firing the enter event. For
 * the Helicopter kind it also stops the timer, fails the level and shows the in-game UI. For
 * either kind it clears the other object's tag, so that object is not matched again. Leaving
 * contact with a listed tag fires the exit event.
 */
using System.Collections.Generic;
using UnityEngine;


public class CollisionAbleObjects : MonoBehaviour
{

    public enum ObjectIs
    {
        Helicopter,
        Rides
    }

    public ObjectIs ThisObjectIs;
    public List<string> tagsToDetect = new List<string>();
    public CustomEvents TriggerEnterEvent;
    public CustomEvents TriggerExitEvent;

    private void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.gameObject.name);
        if (tagsToDetect.Contains(col.gameObject.tag))
        {
            Debug.Log("us k ander tou agaya");


            // The respawn UI is hidden for every matching collision except on an object named
            // "_Trigger".
            if (gameObject.name != "_Trigger")
            {
                UIController.UC.ReSpawn.SetActive(false);
            }

            TriggerEnterEvent.Invoke();
            if (ThisObjectIs == ObjectIs.Helicopter)
            {
                Debug.Log("Helicopter functionality");
                GameManager.GM.timer(false);
                GameManager.GM.callLevelFail("You collided With HeliCopter");
                UIController.UC.InGame.SetActive(true);
                // Untagging means a second hit from the same object no longer passes the tag
                // check, so the level is not failed twice.
                col.gameObject.tag = "Untagged";
            }

            if (ThisObjectIs == ObjectIs.Rides)
            {
                Debug.Log("Rides functionality");
                col.gameObject.tag = "Untagged";
            }


        }

    }
    private void OnCollisionExit(Collision col)
    {
        if (tagsToDetect.Contains(col.gameObject.tag))
        {
            TriggerExitEvent.Invoke();
        }
    }

}
