/*
 * Routes phone home-screen button clicks by the clicked object's name: it switches between the
 * message view and the guidebook, and Back closes an open chat.
 */
using UnityEngine;

public class MainScreenManager : MonoBehaviour
{
    public GameObject MainScreenPanel;
    public GameObject NotificationPanel;
    public GameObject MessagePanel;
    public GameObject GuidPanel;
    public GameObject ScrollMP;
    public GameObject ChatPanel;

    public void Onclick(GameObject other)
    {
        if (other.name == "Messages")
        {
            // This is checked before MessagePanel is activated, so ScrollMP is turned on only when
            // messages were closed; reopening them while already open leaves ScrollMP as it is.
            if (!MessagePanel.activeInHierarchy)
            {
                ScrollMP.SetActive(true);
            }
            MessagePanel.SetActive(true);
            GuidPanel.SetActive(false);
        }
        else if(other.name=="GuideBook")
        {
            GuidPanel.SetActive(true);
            ScrollMP.SetActive(false);
            MessagePanel.SetActive(false);
        }
        else if(other.name=="Backbutton")
        {
            if (ChatPanel.activeInHierarchy)
                ChatPanel.SetActive(false);
        }
    }
}
