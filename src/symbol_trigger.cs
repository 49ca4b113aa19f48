/*
 * Resets the shared click_rotate.symbol to "99" at start. It sets the symbol to this object's name
 * when the object named kontakt enters its trigger.
 */
using System;

[Serializable]
public class symbol_trigger : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        click_rotate.symbol = "99";
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider myTrigger)
    {
        if (myTrigger.gameObject.name == "kontakt")
        {
            UnityEngine.Debug.Log(this.gameObject.name);
            click_rotate.symbol = this.gameObject.name;
        }
    }

    public virtual void Main()
    {
    }
}
