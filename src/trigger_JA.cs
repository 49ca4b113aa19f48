/*
 * Sets click_rotate.entscheid to "JA" when the object named kontakt enters this object's trigger,
 * so click_rotate's GUI can display it.
 */
using System;

[Serializable]
public class trigger_JA : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider myTrigger)
    {
        if (myTrigger.gameObject.name == "kontakt")
        {
            click_rotate.entscheid = "JA";
        }
    }

    public virtual void Main()
    {
    }
}
