/*
 * A power socket switch. Each click flips IsOn, which ComputerScript reads to decide whether its
 * computer can start or stays on.
 */
using UnityEngine;

public class PlugPointScript : InteractionScript
{
    public bool IsOn;

    public override void OnLookAt()
    {
        ShowText();
    }
    private void ShowText()
    {
        UIManager.instance?.DisplayMessage(IsOn ? "Press E to Turn Off" : "Press E to Turn On");
    }

    public override void Clicked()
    {
        IsOn = !IsOn;

        ShowText();
    }
}
