using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the level and scene chosen in the menu, hands the player to PlayerController and
/// CameraMotor, and ends the level: the ragdoll on a hurdle, the unlock and the complete panel at
/// the finish.
/// </summary>
public class GameLogic : MonoBehaviour
{
    public GameObject player;
    public GameObject[] levels; // Entry i is level i + 1
    public GameObject[] sceneSurroundings; // Entry i is scene i + 1
    public Rigidbody[] ragdollBodies;
    public GameObject levelCompletePanel;
    public float winDelay = 1;

    private int levelSelected;

    void Awake()
    {
        levelSelected = PlayerPrefs.GetInt("levelSelected");
        levels[levelSelected - 1].SetActive(true);
        sceneSurroundings[PlayerPrefs.GetInt("SceneSelected") - 1].SetActive(true);
        GetComponent<PlayerController>().activePlayer = player;
        GetComponent<PlayerController>().mainCamera.GetComponent<CameraMotor>().playerObject = player;
    }

    public void EnableRagdoll()
    {
        GetComponent<PlayerController>().enabled = false;
        player.GetComponent<Animation>().Stop();
        foreach (Rigidbody body in ragdollBodies)
        {
            body.isKinematic = false;
        }
    }

    public IEnumerator WinGame()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playWinClip();
        PlayerPrefs.SetInt("level" + (levelSelected + 1) + "Locked", 0);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(winDelay);
        levelCompletePanel.SetActive(true);
    }
}
