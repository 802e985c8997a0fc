using UnityEngine;

// Shows and hides the cross-promotion icon on the main menu
public class CrossPromotion : MonoBehaviour
{
    public GameObject cpIcon; // The icon object is assigned from the inspector tab

    public void showCPIcon()
    {
        cpIcon.SetActive(true);
    }

    public void hideCPIcon()
    {
        cpIcon.SetActive(false);
    }
}
