/*
 * Sets the speed of this object's Animator and, on request, disables that Animator and enables
 * each Animator in AnimToPlay so those play instead.
 */
using UnityEngine;

public class CutSceneAnimator : MonoBehaviour
{
    public Animator[] AnimToPlay;
    public bool InitialAnim;
    public float AnimSpeed;

    void Start()
    {
        this.gameObject.GetComponent<Animator>().speed = AnimSpeed;
    }

    void Update()
    {

    }

    /// <summary>
    /// Acts only while InitialAnim is false, and in that case leaves this object's Animator
    /// disabled with AnimSpeed reapplied.
    /// </summary>
    public void Initial()
    {
        if (!InitialAnim)
        {
            if (InitialAnim)
            {
                this.gameObject.GetComponent<Animator>().enabled = true;
            }
            else
            {
                this.gameObject.GetComponent<Animator>().enabled = false;
            }
            this.gameObject.GetComponent<Animator>().speed = AnimSpeed;
        }
    }

    public void AnimStop()
    {
        this.gameObject.GetComponent<Animator>().enabled = false;
        for (int i = 0; i < AnimToPlay.Length; i++)
        {
            AnimToPlay[i].enabled = true;
        }
    }
}
