/*
 * On enable, hides the heavy-rain or medium-snow object unless the active scene is one of its
 * listed levels. The object's own name picks which list of levels applies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ActivateDeactivateRainSnow : MonoBehaviour
{

    // Use this for initialization
    void OnEnable()
    {
        Scene CurScene = SceneManager.GetActiveScene();
        if (gameObject.name == "Rain Mobile Heavy")
        {
            if (CurScene.name != "Level-3" && CurScene.name != "Level-9")
                gameObject.SetActive(false);
        }

        if (gameObject.name == "Snow Mobile Medium")
        {
            if (CurScene.name != "Level-" && CurScene.name != "Level-" && CurScene.name != "Level-1")
                gameObject.SetActive(false);
        }
    }
}
