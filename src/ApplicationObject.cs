/*
 * Asset that splits PhoneManager's current notifications into two lists by application type,
 * rebuilding both lists each time Onupdate is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "New Application", menuName = "Phone/Applications/ApplicationDataSeprater")]
public class ApplicationObject : ScriptableObject
{
    public List<NotificationObject> PhoneNotifications;
    public List<NotificationObject> MessageNotifications;


    public void Onupdate()
    {
        // Both lists are cleared first so repeated calls rebuild them rather than append
        // duplicates.
        PhoneNotifications.Clear();
        MessageNotifications.Clear();

        for(int i=0;i<PhoneManager.Instance._NotificationList.Count;i++)
        {
            // Only PhoneApp goes to PhoneNotifications; MessageApp and any other value go to
            // MessageNotifications.
            if(PhoneManager.Instance._NotificationList[i].Type==NotificationObject.ApplicationType.PhoneApp)
            {
                PhoneNotifications.Add(PhoneManager.Instance._NotificationList[i]);
            }
            else
            {
                MessageNotifications.Add(PhoneManager.Instance._NotificationList[i]);
            }
        }
    }
}
