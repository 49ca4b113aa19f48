/*
 * Pressing space turns this object once about its local z axis, by deltaTime times a random factor
 * from 0 to 1, in degrees.
 */
using System;

[Serializable]
public class roll : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown("space"))
        {
            this.transform.Rotate(0f, 0f, UnityEngine.Time.deltaTime * UnityEngine.Random.value, UnityEngine.Space.Self);
        }
    }

    public virtual void Main()
    {
    }
}
