using UnityEngine;

/// <summary>
/// Single persistent sound player. Every clip plays through one AudioSource on this GameObject, so
/// starting any clip cuts off the one already playing.
/// </summary>
public class SoundManager : MonoBehaviour
{
    static SoundManager instance = null;

    public AudioClip soundToPlay;
    public AudioClip winClip;
    public AudioClip splashClip;
    public AudioClip thudClip;
    public AudioClip powerupClip;

    void Awake()
    {
        // A second copy, such as one loaded with another scene, is destroyed at once, so only the
        // first copy survives scene loads.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        
    }

    void OnDestroy()
    {
        // Only the kept instance clears the static, so destroying a duplicate leaves the survivor
        // registered.
        if (instance == this)
        {
            instance = null;
        }
    }

    public void playSound() // a function called play sound is created an added to program to play sound when a button is pressed
    {
        GetComponent<AudioSource>().clip = soundToPlay;
        GetComponent<AudioSource>().Play();
    }
    public void playWinClip() // a function is created to play clip when a game is won 
    {
        GetComponent<AudioSource>().clip = winClip;
        GetComponent<AudioSource>().Play();
    }

    public void playSplashClip() // a function that plays the splash clip
    {
        GetComponent<AudioSource>().clip = splashClip;
        GetComponent<AudioSource>().Play();
    }

    public void playThudClip() // a function that plays the thud clip
    {
        GetComponent<AudioSource>().clip = thudClip;
        GetComponent<AudioSource>().Play();
    }

    public void playPowerClip() // a function that plays the power-up clip
    {
        GetComponent<AudioSource>().clip = powerupClip;
        GetComponent<AudioSource>().Play();
    }
}
