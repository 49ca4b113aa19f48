/*
 * Spins this object about its vertical axis after a touch or the space key, and slows it each
 * frame by a random step until the speed h runs out.
 */
using System;

[Serializable]
public class a : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static string entscheid = String.Empty;
    public bool dreh;

    public float schritt;

    public float h = 100f;

    public UnityEngine.GUISkin style;

    public bool entscheid_anzeigen;

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount == 1)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                this.dreh = true;
                // Random.Range with int bounds excludes the top value, so schritt is 20 to 79. For
                // example, 50 takes 0.5 off h on each spinning frame.
                this.schritt = UnityEngine.Random.Range(20, 80);
            }
        }

        if (!(this.h > 0))
        {
            this.dreh = false;
        }

        if (UnityEngine.Input.GetKeyDown("space"))
        {
            this.dreh = true;
            this.schritt = UnityEngine.Random.Range(10, 15);
        }

        if (this.dreh)
        {
            this.h = this.h - (this.schritt / 100);
            this.transform.Rotate(0f, -UnityEngine.Time.deltaTime * this.h, 0f);
        }
    }

    public virtual void OnGUI()
    {

    }

    public virtual void Main()
    {
    }
}
