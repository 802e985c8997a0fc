using UnityEngine;
using UnityEngine.UI;

// Opens the message popup, whose texts the caller sets, and the quit popup
public class PopUpManager : MonoBehaviour
{
    public Text popUpHeadingText;
    public Text popUpMessageText;
    public GameObject messagePopUp; // The popup objects are assigned from the inspector tab
    public GameObject applicationQuitPopUp;

    public void DisplayPopUp()
    {
        messagePopUp.SetActive(true);
    }

    public void displayApplicationQuitPopup()
    {
        applicationQuitPopUp.SetActive(true);
    }
}
