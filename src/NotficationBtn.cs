/*
 * Sits on the button of a spawned notification entry. Clicking it opens the app matching the
 * notification's type and removes the entry. test.NotifiationManager assigns obj and the panel
 * references before cloning.
 */
using UnityEngine;

public class NotficationBtn : MonoBehaviour
{
    public NotificationObject obj;
    public GameObject _NotificationPanel;
    public GameObject _MessagePanel;
    public GameObject _ContanctPanel;
    public GameObject ScrollNP;
    public GameObject ScrollMP;

    public void Update()
    {
        // Hides both scroll views and both panels unconditionally; every entry repeats this on the
        // same press.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ScrollNP.SetActive(false);
            ScrollMP.SetActive(false);
            _MessagePanel.SetActive(false);
            _NotificationPanel.SetActive(false);
        }
    }
    public void OnClick()
    {
        // OpenApp runs first so it reads obj while the entry still exists; Destroy takes effect
        // only at the end of the frame.
        OpenApp();
        Destroy(gameObject.transform.parent.gameObject);
    }
    public void OpenApp()
    {
        // A PhoneApp notification only closes the notification and message views; any other type
        // opens the message list with its scroll view.
        if (obj.Type == NotificationObject.ApplicationType.PhoneApp)
        {
            _MessagePanel.SetActive(false);
            ScrollNP.SetActive(false);
            _NotificationPanel.SetActive(false);
        }
        else
        {
            ScrollMP.SetActive(true);
            _MessagePanel.SetActive(true);
            ScrollNP.SetActive(false);
            _NotificationPanel.SetActive(false);
        }
    }
    public NotificationObject GettingObject()
    {
        return obj;
    }
}
