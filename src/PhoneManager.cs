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
            if (_instance == null)
            {
                new GameObject("PhoneManager").AddComponent<PhoneManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
        _NotificationList = new List<NotificationObject>();
    }

    public void AddNotification(NotificationObject _not,test _test,int count)
    {
    
        
        _not._Message = _ObjectLibrary.Messages[count];
        _not._time = System.DateTime.Now;
        _NotificationList.Add(_not);
       
        _test.RunNotification();
    }
    public void RemoveNotification(NotificationObject _not)
    {
        _NotificationList.Remove(_not);
    }
    public void OnDestroy()
    {
        _NotificationList.Clear();
    }

 
}
