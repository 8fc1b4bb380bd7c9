/*
 * Asset describing one notification: its title, message text, time and the app it belongs to.
 * PhoneManager and the button scripts use it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Notification", menuName = "Phone/Notification/New Notification")]
public class NotificationObject : ScriptableObject
{
    public string _messageTitle;
    public string _Message;
    public System.DateTime _time;
    public ApplicationType Type;
    public enum ApplicationType
    {
        PhoneApp,
        MessageApp
    }
}
