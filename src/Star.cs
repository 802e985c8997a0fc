using UnityEngine;

public class Star : MonoBehaviour {
    private bool functionCalled;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // rotat star on y axis 
        transform.Rotate(0, 1, 0);
	}

    // check the colliiosn of star with married man
    private void OnTriggerEnter(Collider other)
    {
        // function will only be called ones  to avoid recurrsive execution causing a crash
        if(other.gameObject.tag == "Player" && functionCalled == false)
        {
            // The flag is set before the calls so that repeated triggers in the same frame, before
            // Destroy takes effect, can't count the star twice.
            functionCalled = true;
            // increment star count
            GameObject.Find("GameManager").GetComponent<MainGameUIManager>().AddStar();
            // play star catch sound effects
            GameObject.Find("GameManager").GetComponent<MainGameUIManager>().PlaySound();
            // destroy star object
            Destroy(gameObject);
        }
    }
}
