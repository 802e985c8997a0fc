using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades between the menu panels, and from a panel to another scene: the overlay shows for
/// fadeTime seconds, then the panels switch or the scene loads, and the overlay hides.
/// </summary>
public class FadeManager : MonoBehaviour
{
    public GameObject fadeOverlay; // The overlay object is assigned from the inspector tab
    public float fadeTime = 0.4f;

    public void FadeTransition(GameObject panel) // Shows the panel after the fade
    {
        StartCoroutine(Fade(null, panel, -1));
    }

    public void FadeTransition(GameObject from, GameObject to) // Hides one panel and shows the other after the fade
    {
        StartCoroutine(Fade(from, to, -1));
    }

    public void FadeTransition(GameObject from, int sceneIndex) // Hides the panel and loads the scene after the fade
    {
        StartCoroutine(Fade(from, null, sceneIndex));
    }

    IEnumerator Fade(GameObject from, GameObject to, int sceneIndex)
    {
        fadeOverlay.SetActive(true);
        yield return new WaitForSeconds(fadeTime);
        if (from)
        {
            from.SetActive(false);
        }
        if (to)
        {
            to.SetActive(true);
        }
        if (sceneIndex >= 0)
        {
            SceneManager.LoadScene(sceneIndex);
        }
        fadeOverlay.SetActive(false);
    }
}
