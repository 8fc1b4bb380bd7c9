/*
 * Asset holding three editable text arrays; PhoneManager.AddNotification takes a notification's
 * message from Messages by index.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Dialouge Library", menuName = "Phone/Library/DialougeLibrary")]
public class DialougesForNotification : ScriptableObject
{
    [TextArea(5,10)]
    public string[] Messages;
    [TextArea(5, 10)]
    public string[] RandomMsgs;
    [TextArea(5, 10)]
    public string[] RandomPerson;


}
