/*
 * Accepts the key when the player holds it and CurrentTask is one of the listed task numbers;
 * placing it advances the task and clears the prompt. At other times, looking at the table shows
 * nothing and clicking does nothing.
 */
using UnityEngine;

public class TableScript : InteractionScript
{
    public override void OnLookAt()
    {
        if(CanInteract())
        {
            UIManager.instance.DisplayMessage("Press E to place key");
        }
    }

    bool CanInteract()
    {
        // GameManager clears HasKey at several of these tasks when it shows the key again, so the
        // key must be picked up again before it can be placed.
        return GameManager.instance.HasKey && (GameManager.instance.CurrentTask == 2
            || GameManager.instance.CurrentTask == 6
            || GameManager.instance.CurrentTask == 10 
            || GameManager.instance.CurrentTask == 17 
            || GameManager.instance.CurrentTask == 18 
            || GameManager.instance.CurrentTask == 22
            || GameManager.instance.CurrentTask == 24
            || GameManager.instance.CurrentTask == 27
            || GameManager.instance.CurrentTask == 30);
    }
    public override void Clicked()
    {
        if (CanInteract())
        {
            GameManager.instance.NextTask();
            UIManager.instance.DisplayMessage("");
        }
    }

}
