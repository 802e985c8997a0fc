using UnityEngine;

public class GroundLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    // check the collision of married man with the ground and other obstacles
    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Collision");
        // when the player hits an untagged object, the player should become idle
        if(col.gameObject.tag == "Untagged")
        {
            // Any untagged contact, including the ground, clears every movement flag, which ends a
            // jump or fall on landing.
            GameObject.Find("GameManager").GetComponent<PlayerController>().MakePlayerIdle();
        }
        // when the player collides with the hurdle, the player should start the ragdoll
        if (col.gameObject.tag == "Hurdle")
        {
            Debug.Log("Collision with Hurdle");
            // Ragdoll, sound and video check run on every hurdle contact, with no guard against
            // repeated hits.
            GameObject.Find("GameManager").GetComponent<GameLogic>().EnableRagdoll();
            GameObject.Find("SoundManager").GetComponent<SoundManager>().playThudClip();
            GameObject.Find("GameManager").GetComponent<MainGameUIManager>().CheckVideoAvailability();
        }
    }
    void OnCollisionExit(Collision col)
    {
        // Leaving contact without a jump marks the player as falling, which slows air control in
        // Move.
        if (GameObject.Find("GameManager").GetComponent<PlayerController>().isJumping == false)
        {
            GameObject.Find("GameManager").GetComponent<PlayerController>().isIdle = false;
            GameObject.Find("GameManager").GetComponent<PlayerController>().isWalking = false;
            GameObject.Find("GameManager").GetComponent<PlayerController>().isRunning = false;
            GameObject.Find("GameManager").GetComponent<PlayerController>().isSliding = false;
            // Falling is set only after the other flags are cleared, so Animate plays only the
            // falling clip.
            GameObject.Find("GameManager").GetComponent<PlayerController>().isFalling = true;
        }
    }
}
