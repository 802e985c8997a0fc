using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

// Hands the horizontal input to the player, counts the stars and opens the level failed panel
public class MainGameUIManager : MonoBehaviour
{
    public Text starCountText;
    public GameObject levelFailedPanel;
    public GameObject watchVideoButton;

    private int starCount;

    void Update()
    {
        GetComponent<PlayerController>().xValue = Input.GetAxis("Horizontal");
    }

    public void AddStar()
    {
        starCount++;
        starCountText.text = starCount.ToString();
    }

    public void PlaySound()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playPowerClip();
    }

    public void CheckVideoAvailability() // The watch video button shows only when a rewarded video is ready
    {
        levelFailedPanel.SetActive(true);
        watchVideoButton.SetActive(Advertisement.IsReady("rewardedVideo"));
    }
}
