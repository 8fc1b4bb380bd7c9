/*
 * Lazily created singleton holding the list of received notifications. AddNotification fills a
 * notification's text from the dialogue library, timestamps it, stores it and asks test to show
 * the notification panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhoneManager : MonoBehaviour
{
    static PhoneManager _instance;

    public List<NotificationObject> _NotificationList;
    public DialougesForNotification _ObjectLibrary;
    public static PhoneManager Instance
    {
        get
        {
            // AddComponent runs Awake immediately, which sets _instance, so the getter returns the
            // new component.
            if (_instance == null)
            {
                new GameObject("PhoneManager").AddComponent<PhoneManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        // A later PhoneManager's Awake replaces the instance and starts a fresh, empty list.
        _instance = this;
        _NotificationList = new List<NotificationObject>();
    }

    public void AddNotification(NotificationObject notification,test _test,int count)
    {
    
        
        // count must be a valid index into Messages; an out-of-range value throws before the
        // notification is stored or shown.
        notification._Message = _ObjectLibrary.Messages[count];
        notification._time = System.DateTime.Now;
        _NotificationList.Add(notification);
       
        _test.RunNotification();
    }
    public void RemoveNotification(NotificationObject notification)
    {
        _NotificationList.Remove(notification);
    }
    public void OnDestroy()
    {
        _NotificationList.Clear();
    }

 
}
