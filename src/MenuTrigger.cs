/*
 * Invokes the enter or exit event when a collider whose tag is in tagsToDetect enters or leaves
 * this trigger, and can destroy that collider's object on enter.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuTrigger : MonoBehaviour
{
    public CustomEvents TriggerEnterEvent;
    public CustomEvents TriggerExitEvent;
    public bool destroyObj = false;
    public List<string> tagsToDetect = new List<string>();

	void OnTriggerEnter(Collider col)
    {
        if (tagsToDetect.Contains(col.tag))
        {
            TriggerEnterEvent.Invoke();
            if (destroyObj)
                Destroy(col.gameObject);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (tagsToDetect.Contains(col.tag))
        {
            TriggerExitEvent.Invoke();
        }
    }
}
