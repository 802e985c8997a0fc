using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Movement is driven by flag booleans, and Move, Slide, Jump and MakePlayerIdle keep at most one
/// active state at a time.
/// </summary>
public class PlayerController : MonoBehaviour {
    [HideInInspector]
    public float xValue;  //multiplier for character movement
    public float speed;  //multiplier for character movement speed
    [HideInInspector]
    public GameObject activePlayer;  // player object will be stored in her
    public AnimationClip idleAnimation, walkingAnimation, runningAnimation, slidingAnimation, jumpAnimation, fallingAnimation;

    public bool isIdle = true; //bool to check whether player is idle or not
    public bool isWalking; //bool to check whether player is walking or not
    public bool isRunning; //bool to check whether player is running or not
    public bool isSliding; //bool to check whether player is sliding or not
    public bool isJumping; //bool to check whether player is jumping or not
    public bool isFalling; //bool to check whether player is Falling or not

    public GameObject mainCamera;

    private Vector3 center;
    private float height;
    // Use this for initialization
    void Start () {
        // taking center and height of the character controller of capsule collider
        // it will be used when completing slide
        center = activePlayer.GetComponent<CapsuleCollider>().center;
        // Original collider size, kept so a slide can halve it and goIdle can restore it.
        height = activePlayer.GetComponent<CapsuleCollider>().height;
    }
	
	// Update is called once per frame
	void Update () {
        // rotate player on x axis at 0
        activePlayer.transform.localEulerAngles = new Vector3(0, activePlayer.transform.localEulerAngles.y, 0);

        // call Move function to check movement of player
        Move();
        // call Animate function to check animation of player
        Animate();
    }

    /// <summary>
    /// Step sizes per frame are xValue*speed divided by 10 on the ground or while sliding, by 7
    /// while jumping and by 25 while falling; for example, with xValue 0.5 and speed 2 that gives
    /// 0.1, about 0.143 and 0.04.
    /// </summary>
    void Move()
    {
        // movment will only be done if player is not sliding, jumping or falling
        if (isSliding == false && isJumping == false && isFalling == false)
        {
            // if value of xValue is 0, idle animation will be in effect
            if (xValue == 0)
            {
                isIdle = true;
                isWalking = false;
                isRunning = false;
                activePlayer.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            // if value of xValue is less than 0, walking backwards animation willl be in effect
            if (xValue < 0)
            {
                isIdle = false;
                isWalking = true;
                isRunning = false;
                activePlayer.transform.localEulerAngles = new Vector3(0, 180, 0);
                // Backward movement is capped at -0.3, so walking backwards never becomes running.
                if(xValue < -0.3f)
                {
                    xValue = -0.3f;
                }
                // Facing 180 flips forward, and xValue is negative, so subtracting moves the
                // player backwards at that capped speed.
                activePlayer.transform.position -= activePlayer.transform.forward *  xValue * speed / 10;
            }
            // if value of xValue is greater than 0 and less than 0.3, walking animation will be in effect
            if (xValue > 0 && xValue < 0.3f)
            {
                isIdle = false;
                isWalking = true;
                isRunning = false;
                activePlayer.transform.position += activePlayer.transform.forward * xValue * speed / 10;
                activePlayer.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            // if value of xValue is greater than 0.3 running animation willl be in effect
            if (xValue > 0.3f)
            {
                isIdle = false;
                isWalking = false;
                isRunning = true;
                activePlayer.transform.position += activePlayer.transform.forward * xValue * speed / 10;
                activePlayer.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        // if the player is jumping
        if (isJumping == true && isSliding == false)
        {
            // if the value of xvalue is greater than 0 player will rotate towards right
            if (xValue > 0)
            {
                activePlayer.transform.localEulerAngles = new Vector3(0, 0, 0);
                activePlayer.transform.position += activePlayer.transform.forward * xValue * speed / 7;
            }
            // if the value of xvalue is less than 0 player will rotate towards left
            if (xValue < 0)
            {
                activePlayer.transform.localEulerAngles = new Vector3(0, 180, 0);
                activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed / 7;
            }
        }
        // if the player is sliding
        if (isJumping == false && isSliding == true)
        {
            // if the value of xvalue is greater than 0 player will rotate towards right
            if (xValue > 0)
            {
                activePlayer.transform.localEulerAngles = new Vector3(0, 0, 0);
                activePlayer.transform.position += activePlayer.transform.forward * xValue * speed / 10;
            }
            // if the value of xvalue is less than 0 player will rotate towards left
            if (xValue < 0)
            { 
                activePlayer.transform.localEulerAngles = new Vector3(0, 180, 0);
                activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed / 10;
            }
        }
        // if the player is falling
        if (isFalling == true)
        {
            if (xValue > 0)
            {
                activePlayer.transform.localEulerAngles = new Vector3(0, 0, 0);
                activePlayer.transform.position += activePlayer.transform.forward * xValue * speed / 25;
            }
            if (xValue < 0)
            {
                activePlayer.transform.localEulerAngles = new Vector3(0, 180, 0);
                activePlayer.transform.position -= activePlayer.transform.forward * xValue * speed / 25;
            }
        }
    }

    /// <summary>
    /// Jump and slide clips are started once in Jump and Slide, so no branch here plays them; the
    /// last matching branch wins the crossfade.
    /// </summary>
    void Animate()
    {
        if (isIdle == true)
        {
            // play idle animation
            activePlayer.GetComponent<Animation>().CrossFade(idleAnimation.name, 0.5f);
        }

        if (isWalking == true)
        {
            // play walking animation
            activePlayer.GetComponent<Animation>().CrossFade(walkingAnimation.name, 0.5f);
        }

        if (isRunning == true)
        {
            // play running animation
            activePlayer.GetComponent<Animation>().CrossFade(runningAnimation.name, 0.5f);
        }
        if (isFalling == true)
        {
            activePlayer.GetComponent<Animation>().CrossFade(fallingAnimation.name, 0.5f);
        }
    }

    // checking sliding animation
    public void Slide()
    {
        if (isJumping == false && isSliding == false)
        {
            Debug.Log("Sliding");
            isIdle = false;
            isRunning = false;
            isWalking = false;
            isJumping = false;
            isFalling = false;
            isSliding = true;
            // Halving the height and centre lowers the capsule top so the player passes under
            // obstacles; for example, height 2 and centre y 1 become 1 and 0.5.
            Vector3 newCenter = new Vector3(center.x, center.y / 2, center.z);
            float newHeight = height / 2;
            activePlayer.GetComponent<CapsuleCollider>().height = newHeight;
            activePlayer.GetComponent<CapsuleCollider>().center = newCenter;
            activePlayer.GetComponent<Animation>().CrossFade(slidingAnimation.name, 0.5f);
            // The collider is restored after the slide clip's length, so changing that clip
            // changes how long the slide lasts.
            StartCoroutine(goIdle());
        }
    }

    // checking jump animation
    public void Jump()
    {
        if (isJumping == false && isSliding == false)
        {
            isIdle = false;
            isRunning = false;
            isWalking = false;
            isJumping = true;
            isFalling = false;
            isSliding = false;
            // This sets the velocity outright, discarding any horizontal rigidbody velocity; the
            // jump ends when a ground collision calls MakePlayerIdle.
            activePlayer.GetComponent<Rigidbody>().velocity = new Vector3(0, 30, 0);
            activePlayer.GetComponent<Animation>().CrossFade(jumpAnimation.name, 0.5f);
        }
    }

    public void MakePlayerIdle()
    {
        isIdle = true;
        isRunning = false;
        isWalking = false;
        isJumping = false;
        isFalling = false;
        isSliding = false;
    }

    /// <summary>
    /// If a ground hit calls MakePlayerIdle mid-slide, the collider stays halved until this
    /// coroutine ends.
    /// </summary>
    IEnumerator goIdle()
    {
        // go idle after completing slide
        yield return new WaitForSeconds(slidingAnimation.length);
        activePlayer.GetComponent<CapsuleCollider>().center = center;
        activePlayer.GetComponent<CapsuleCollider>().height = height;
        MakePlayerIdle();
    }
}
