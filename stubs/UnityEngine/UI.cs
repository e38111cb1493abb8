// Stand-in for the Unity engine's UI (UnityEngine.UI), scene manager (UnityEngine.SceneManagement)
// and events (UnityEngine.Events): texts, images that fade, buttons, scenes loaded at the next frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }

    public class Button : MonoBehaviour { public bool interactable = true; }

    public class Image : MonoBehaviour
    {
        public Color color;
        public Sprite sprite;
        Coroutine fade;

        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

        /// <summary>Moves the alpha there over duration seconds, frame by frame; at once when inactive.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            StopCoroutine(fade);
            if (!gameObject.activeInHierarchy || duration <= 0) canvasRenderer.SetAlpha(alpha);
            else fade = StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration, ignoreTimeScale));
        }

        IEnumerator Fade(float from, float to, float duration, bool ignoreTimeScale)
        {
            for (float t = 0; t < duration; )
            {
                yield return null;
                t += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasRenderer.SetAlpha(from + (to - from) * Math.Min(1, t / duration));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Engine.active; }

        /// <summary>Takes effect at the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.scenes.Count) Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded");
            else Engine.pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName) { LoadScene(Engine.scenes.FindIndex(s => s.Key == sceneName)); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}
