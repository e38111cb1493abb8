/*
 * The first Trigger call fails the level with a random entry from Causes and fires the "Hit"
 * animator trigger; after that, isCaught makes further calls do nothing.
 */
using UnityEngine;

public class PoliceTrigger : MonoBehaviour
{
    public string[] Causes;
    bool isCaught;

    public void Trigger()
    {
        if (!isCaught)
        {
            GameManager.Level_Failed = true;
            GameManager.LevelFailed_Cause = Causes[Random.Range(0, Causes.Length)];
            GetComponent<Animator>().SetTrigger("Hit");
            isCaught = true;
        }
    }
}
