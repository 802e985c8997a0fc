using UnityEngine;
using UnityEngine.SceneManagement;

// to mark it as loading screen
public class Loading : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Opens scene 3 only once it has fully streamed in, because a progress of 1 means
        // complete.
        if(Application.GetStreamProgressForLevel(3) == 1)
        {
            // Restores normal time in case it was paused before this scene, so the loaded level
            // doesn't start frozen.
            Time.timeScale = 1;
            SceneManager.LoadScene(3);
        }
	}
}
