using UnityEngine;

public class GameFinished : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Fires on every Player entry; a second entry starts a second WinGame.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // when the player collides with the trigger it means that the game is won
        if (other.gameObject.tag == "Player")
        {
            // WinGame runs as a coroutine started on this trigger's object, so it stops if this
            // object is destroyed.
            StartCoroutine(GameObject.Find("GameManager").GetComponent<GameLogic>().WinGame());
        }
    }
}
