/*
 * Lets the player leave only at the task numbers listed in CanInteract. At those tasks looking
 * shows a prompt and clicking advances the task; at any other task both do nothing.
 */
using UnityEngine;

public class ExitScript : InteractionScript
{
    public override void OnLookAt()
    {
        if(CanInteract())
        {
            UIManager.instance.DisplayMessage("Press E to Leave");
        }
    }

    public bool CanInteract()
    {
        return GameManager.instance.CurrentTask == 4
                || GameManager.instance.CurrentTask == 9
                || GameManager.instance.CurrentTask == 14
                || GameManager.instance.CurrentTask == 20
                || GameManager.instance.CurrentTask == 26
                || GameManager.instance.CurrentTask == 31;
    }
    public override void Clicked()
    {
        if (CanInteract())
        {
            GameManager.instance.NextTask();
        }
    }
}
