using UnityEngine;

public class CameraMotor : MonoBehaviour {
    [HideInInspector]
    public GameObject playerObject;
    /// <summary>
    /// Offset is in world space, so the camera keeps this distance whatever way the player faces.
    /// </summary>
    public Vector3 offset = new Vector3 (3.5f, 1.3f, -0.8f); // give offset according to the size of player

    void Start () {

	}

	/// <summary>
	/// Runs every frame and assumes playerObject has been assigned; while it is null this throws.
	/// </summary>
	void Update () {
        // giving camera the position of the player object + the offset
        transform.position = playerObject.transform.position + offset;
        // camera should look at the player
        transform.LookAt(playerObject.transform);

    }
}
