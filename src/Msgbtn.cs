/*
 * Sits on the button of a spawned message entry. Clicking it dismisses the entry, and every
 * instance also closes the messaging panels on Escape. test.NotifiationManager fills in its panel
 * references before the entry is cloned.
 */
using UnityEngine;

public class Msgbtn : MonoBehaviour
{
    public GameObject MsgPanel;
    public NotificationObject obj;
    public GameObject Msgingpanel;
    public GameObject MsgingpanelParent;
    public GameObject MessagingPrefab;
    public GameObject ScrollMP;
    public GameObject ScrollNP;

    public void Update()
    {
        // Every spawned entry runs this, so one Escape press triggers it once per entry, which
        // ends in the same state as running it once.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (MsgingpanelParent.activeInHierarchy)
              MsgingpanelParent.SetActive(false);
            if(Msgingpanel.activeInHierarchy)
                Msgingpanel.SetActive(false);
            if (MsgPanel.activeInHierarchy)
              MsgPanel.SetActive(false);
            if (ScrollMP.activeInHierarchy)
                ScrollMP.SetActive(false);
            if (ScrollNP.activeInHierarchy)
                ScrollNP.SetActive(false);
        }
    }

    public void OnClick()
    {
        // Lowers the shared count that test displays, then destroys the button's parent object and
        // the button with it.
        test.Counter--;
        Destroy(gameObject.transform.parent.gameObject);
    }
}
