/*
 * Toggles a router on and off and shows the matching prompt. Turning it back on advances the task
 * when CurrentTask is 1 or 29. Since the router starts on, the player must turn it off and then on
 * again.
 */
using UnityEngine;

public class ModemScript : InteractionScript
{
    bool IsOn = true;
    public override void OnLookAt()
    {
        ShowText();
    }
    private void ShowText()
    {
        UIManager.instance.DisplayMessage(IsOn ? "Press E to Turn off Router" : "Press E to Turn on Router");
    }
    public override void Clicked()
    {
        if(IsOn)
        {
            TurnOff();
        }
        else
        {
            TurnOn();
        }
        ShowText();
    }
    public void TurnOff()
    {
        IsOn = false;
    }
    public void TurnOn()
    {
        if (GameManager.instance.CurrentTask == 1 ||
             GameManager.instance.CurrentTask == 29)
        {
            GameManager.instance.NextTask();
        }
        IsOn = true;
    }

}
