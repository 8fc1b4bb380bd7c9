/*
 * PlayerController calls these hooks as its aim ray enters or leaves an object and when E is
 * pressed; subclasses override them.
 */
using UnityEngine;

public class InteractionScript : MonoBehaviour
{
    public virtual void OnLookAt()
    {
        UIManager.instance.DisplayMessage("Looking at " + gameObject.name);
    }

    public virtual void OnLookAway()
    {
        UIManager.instance.DisplayMessage("");
    }

    public virtual void Clicked()
    {
        Debug.Log("Clicked");
    }
}
