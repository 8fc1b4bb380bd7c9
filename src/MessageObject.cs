/*
 * Asset holding a message's text and the number of seconds ShowText keeps it on screen.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Message", menuName = "GameAssets/Message Object")]
public class MessageObject : ScriptableObject {
    public string Message;
    public int Duration;
}
