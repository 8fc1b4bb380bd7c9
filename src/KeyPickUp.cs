/*
 * Taking the key sets GameManager.HasKey, clears the prompt and hides the key object until
 * GameManager shows it again for a later task.
 */
using UnityEngine;

public class KeyPickUp : InteractionScript
{
    public override void OnLookAt()
    {
        UIManager.instance.DisplayMessage("Press E to take " + gameObject.name);
    }

    public override void Clicked()
    {
        GameManager.instance.HasKey = true;
        UIManager.instance.DisplayMessage("");
        gameObject.SetActive(false);
    }
}
