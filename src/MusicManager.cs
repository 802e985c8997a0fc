using UnityEngine;

// Plays the menu music through the AudioSource on this object
public class MusicManager : MonoBehaviour
{
    public void resumeMusic()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
