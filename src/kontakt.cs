/*
 * When this object hits one tagged zahl, both are destroyed and "-" plus the other object's name
 * is appended to reihe. For example, hitting "7" adds "-7".
 */
using System;

[Serializable]
public class kontakt : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText reihe;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.gameObject.tag == "zahl")
        {
            UnityEngine.Object.Destroy(this.gameObject);
            this.reihe.text += "-" + collision.gameObject.name;
            UnityEngine.Object.Destroy(collision.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
