/*
 * Spins this object about its local z axis after a touch or the space key. Each frame h drops by a
 * random step of 20 to 79 hundredths until h is spent.
 */
using System;

[Serializable]
public class scheine_dreh : UnityEngine.MonoBehaviour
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
                this.schritt = UnityEngine.Random.Range(20, 80);
            }
        }

        // This check runs after the touch check, so a touch once h is at or below zero cannot
        // restart the spin.
        if (!(this.h > 0))
        {
            this.dreh = false;
        }

        if (UnityEngine.Input.GetKeyDown("space"))
        {
            this.dreh = true;
            this.schritt = UnityEngine.Random.Range(20, 80);
        }

        if (this.dreh)
        {
            this.h = this.h - (this.schritt / 100);
            this.transform.Rotate(0f, 0f, -UnityEngine.Time.deltaTime * this.h, UnityEngine.Space.Self);
        }
    }

    public virtual void OnGUI()
    {

    }

    public virtual void Main()
    {
    }
}
