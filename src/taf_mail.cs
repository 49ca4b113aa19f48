/*
 * Shows a full-screen form for a sender name and a recipient address. On send it issues a GET
 * request to taf_url with those values as escaped query parameters. On success it returns to scene
 * 0; otherwise it logs the error.
 */
using System;

[Serializable]
public class taf_mail : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static string taf_url = "http://www.drasario.example/fo/taf_ioo.php?";
    public string name_from;

    public string name_to;

    public string email_to;

    public UnityEngine.GUIStyle labelStyle;

    public UnityEngine.GUIStyle fieldStyle;

    public UnityEngine.GUISkin normal;

    /// <summary>
    /// These are prefilled texts; of the two, Field shows only name_from in a text field.
    /// </summary>
    public taf_mail()
    {
        this.name_from = "Dein Name";
        this.name_to = "Empfängername";
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        // The window fills the screen and Field draws its contents. The buttons below are drawn
        // after it.
        UnityEngine.GUI.Window(0, new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), id => this.Field(), " ", String.Empty);
        UnityEngine.GUI.skin = this.normal;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 150, (UnityEngine.Screen.height / 2) + 100, 300f, 90f), "senden"))
        {
            // Each click starts a separate request coroutine, and nothing stops a second send
            // while one is pending.
            this.StartCoroutine_Auto(this.send_mail(this.name_to, this.name_from, this.email_to));
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 150, (UnityEngine.Screen.height / 2) + 200, 300f, 90f), "zurück"))
        {
            UnityEngine.Application.LoadLevel(0);
        }
    }

    public virtual void Field()
    {
        UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 4), 60, UnityEngine.Screen.width / 2, 100f), "Dein Name:", this.labelStyle);
        // TextField returns the edited text, so assigning it back keeps what the user typed across
        // GUI passes.
        this.name_from = UnityEngine.GUI.TextField(new UnityEngine.Rect(0f, 150f, UnityEngine.Screen.width, 100f), this.name_from, this.fieldStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(0f, 270f, UnityEngine.Screen.width, 100f), "Info versenden an:", this.labelStyle);
        this.email_to = UnityEngine.GUI.TextField(new UnityEngine.Rect(0f, 370f, UnityEngine.Screen.width, 100f), this.email_to, this.fieldStyle);
    }

    public virtual System.Collections.IEnumerator send_mail(object name_to, object name_from, object email_to)
    {
        // An empty address sends nothing, and the coroutine ends at once.
        if (!object.Equals(email_to, String.Empty))
        {
            string escaped_email = UnityEngine.WWW.EscapeURL(Convert.ToString(email_to));
            // The escaped address fills both name_an and mail_to. For example, escaping turns @
            // into %40.
            string mail_url = taf_mail.taf_url + "name_an=" + escaped_email + "&name_von=" + UnityEngine.WWW.EscapeURL(Convert.ToString(name_from)) + "&mail_to=" + escaped_email;
            var mail_request = new UnityEngine.WWW(mail_url);
            // Yielding the WWW object resumes the coroutine only after the download finishes or
            // fails.
            yield return mail_request;
            if (!String.IsNullOrEmpty(mail_request.error))
            {
                UnityEngine.MonoBehaviour.print("There was an error to send a mail: " + mail_request.error);
            }
            else
            {
                UnityEngine.Application.LoadLevel(0);
            }
        }
    }

    public virtual void Main()
    {
    }
}
