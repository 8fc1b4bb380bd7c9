/*
 * Drives the phone notification UI. It shows a count, toggles the phone with Tab and closes panels
 * on Escape. Through NotifiationManager it records a notification in PhoneManager and spawns a
 * list entry and a message entry from two prefabs. Start hands the dialogue library to
 * PhoneManager, which AddNotification reads messages from. The static Counter is shared with
 * Msgbtn, which lowers it when a message entry is dismissed.
 */
using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour
{
    public NotificationObject _NewNotification;
    public DialougesForNotification _DialougeLibrary;
    public GameObject NotificationHolder;
    public GameObject Notificationsprefab;
    public GameObject NewNotificationMsgprefab;
    public GameObject NotificationMsg;
    public GameObject _MessagePanel;
    public GameObject _ContanctPanel;
    public GameObject MessagePrefab;
    public GameObject MessagingPrefab;
    public GameObject MessagingPanel;
    public GameObject MessagingPanelParent;
    public GameObject ScrollMp;
    public GameObject ScrollNp;
    public GameObject Phone;
    /// <summary>
    /// Tracks which way the Tab toggle last moved the phone.
    /// </summary>
    public bool phoneisout;
    public Text TotalNotificationcount;
    /// <summary>
    /// Counter is static, so every test instance and Msgbtn share one value; Start resets it to 1.
    /// </summary>
    public static int Counter;
    private void Start()
    {
        Counter = 1;
        TotalNotificationcount.text = Counter.ToString();
        PhoneManager.Instance._ObjectLibrary = _DialougeLibrary;
    }
    private void Update()
    {
        // The label is refreshed every frame, so changes to Counter made elsewhere appear on the
        // next frame.
        TotalNotificationcount.text = Counter.ToString();

        // Because && binds tighter than ||, this fires when one Shift is held and the other is
        // pressed this frame, and lowers the count by one per such press.
        if (Input.GetKey(KeyCode.LeftShift)&&Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.LeftShift)&&Input.GetKey(KeyCode.RightShift))
        {
            Counter--;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (NotificationHolder.activeInHierarchy)
            {
                NotificationHolder.SetActive(false);
            }
            if (ScrollMp.activeInHierarchy)
            {
                ScrollMp.SetActive(false);
            }
            if (ScrollNp.activeInHierarchy)
            {
                ScrollNp.SetActive(false);
            }
            // Unlike the three checks above, these three panels are deactivated on every Escape
            // press.
            MessagingPanel.SetActive(false);
            _MessagePanel.SetActive(false);
            _ContanctPanel.SetActive(false);
        }
        PhonePopup();
    }
    /// <summary>
    /// PhoneManager.AddNotification calls this after storing a notification. It shows the
    /// notification scroll view and holder and hides the message views.
    /// </summary>
    public void RunNotification()
    {
        ScrollNp.SetActive(true);
        NotificationHolder.SetActive(true);
        ScrollMp.SetActive(false);
        MessagingPanel.SetActive(false);
        _MessagePanel.SetActive(false);
    }
    public void PhonePopup()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (!phoneisout)
            {
                // The Animator's State bool is set to false when the phone comes out and true when
                // it goes back, flipping phoneisout each time.
                Phone.GetComponent<Animator>().SetBool("State", false);
                phoneisout = true;
            }
            else
            {
                Phone.GetComponent<Animator>().SetBool("State", true);
                phoneisout = false;
            }
        }
    }
    /// <summary>
    /// count first selects the message: for example, count 2 uses Messages[2] from the dialogue
    /// library. The same _NewNotification asset is passed each time, and AddNotification overwrites
    /// its _Message and _time.
    /// </summary>
    public void NotifiationManager( int count)
    {
        PhoneManager.Instance.AddNotification(_NewNotification, this,count);
        // count is reused as a list index here; with three stored notifications it becomes 2.
        count = PhoneManager.Instance._NotificationList.Count - 1; // the notification just added
        // These writes change the prefab objects themselves before Instantiate, so each clone
        // copies the values. Child 1 holds the title, child 2 the message and child 3 the button.
        Notificationsprefab.transform.GetChild(1).GetComponent<Text>().text = PhoneManager.Instance._NotificationList[count]._messageTitle;
        Notificationsprefab.transform.GetChild(2).GetComponent<Text>().text = PhoneManager.Instance._NotificationList[count]._Message;
        Notificationsprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<NotficationBtn>().obj = PhoneManager.Instance._NotificationList[count];
        Notificationsprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<NotficationBtn>()._MessagePanel = _MessagePanel;
        Notificationsprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<NotficationBtn>()._NotificationPanel = NotificationHolder;
        Notificationsprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<NotficationBtn>().ScrollMP = ScrollMp;
        Notificationsprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<NotficationBtn>().ScrollNP = ScrollNp;
        // In the message entry, children 0 to 2 hold the title, message and time, and child 3
        // holds the Msgbtn button.
        NewNotificationMsgprefab.transform.GetChild(0).GetComponent<Text>().text = PhoneManager.Instance._NotificationList[count]._messageTitle;
        NewNotificationMsgprefab.transform.GetChild(1).GetComponent<Text>().text = PhoneManager.Instance._NotificationList[count]._Message;
        NewNotificationMsgprefab.transform.GetChild(2).GetComponent<Text>().text = PhoneManager.Instance._NotificationList[count]._time.ToString();
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().obj = PhoneManager.Instance._NotificationList[count];
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().MsgPanel = _MessagePanel;
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().Msgingpanel = MessagingPanel;
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().MessagingPrefab = MessagingPrefab;
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().MsgingpanelParent = MessagingPanelParent;
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().ScrollMP = ScrollMp;
        NewNotificationMsgprefab.transform.GetChild(3).GetComponent<Button>().GetComponent<Msgbtn>().ScrollNP = ScrollNp;
        // The clones are created only after both prefabs are configured, under NotificationHolder
        // and _MessagePanel respectively.
        Instantiate(Notificationsprefab, NotificationHolder.transform);
        Instantiate(NewNotificationMsgprefab, _MessagePanel.transform);
        TotalNotificationcount.text = Counter.ToString();
    }
}
