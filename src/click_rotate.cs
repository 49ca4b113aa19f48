/*
 * Runs the spinning wheel scene. A touch or the space key starts this object and scheibe turning
 * in opposite directions about z, and they slow until h reaches zero. Then fire is shown, and a
 * further touch reloads scene 1. Each frame the class also maps the static symbol, which
 * symbol_trigger writes on contact, to a texture and text for symbol_cube. When entscheid_anzeigen
 * is set, OnGUI shows the static entscheid that trigger_JA and trigger_NEIN write.
 */
using System;

[Serializable]
public class click_rotate : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static string entscheid = String.Empty;
    [NonSerialized]
    public static string symbol = "99";
    public bool dreh;

    public float schritt;

    /// <summary>
    /// Current spin speed in degrees per second. It starts at 100 and only falls here, so within
    /// one scene load the spin runs down once and is not refilled.
    /// </summary>
    public float h = 100f;

    public UnityEngine.GUISkin style;

    public string sym_text;

    public string sym_text_ja;

    public string sym_text_nein;

    public bool entscheid_anzeigen;

    public UnityEngine.GameObject fire;

    public UnityEngine.GameObject scheibe;

    public UnityEngine.Texture symb_99;

    public UnityEngine.GameObject symbol_cube;

    public UnityEngine.Texture sym_tex;

    public UnityEngine.Texture symb_0;

    public UnityEngine.Texture symb_1;

    public UnityEngine.Texture symb_2;

    public UnityEngine.Texture symb_3;

    public UnityEngine.Texture symb_4;

    public UnityEngine.Texture symb_5;

    public UnityEngine.Texture symb_6;

    public UnityEngine.Texture symb_7;

    public UnityEngine.Texture symb_8;

    public UnityEngine.Texture symb_9;

    public UnityEngine.Texture symb_10;

    public UnityEngine.Texture symb_11;

    public UnityEngine.Texture symb_12;

    public UnityEngine.Texture symb_13;

    public UnityEngine.Texture symb_14;

    public UnityEngine.Texture symb_15;

    public UnityEngine.Texture symb_16;

    public UnityEngine.Texture symb_17;

    public UnityEngine.Texture symb_18;

    public UnityEngine.Texture symb_19;

    public click_rotate()
    {
        this.sym_tex = this.symb_99;
    }

    public virtual void start()
    {
    }

    public virtual void Update()
    {
        // The texture is applied before the symbol checks below, so a newly selected symbol
        // reaches the cube one frame later.
        this.symbol_cube.GetComponent<UnityEngine.Renderer>().material.mainTexture = this.sym_tex;
        // Each check compares the whole string, so at most one branch runs per frame; "1" does not
        // match "10".
        if (click_rotate.symbol == "0")
        {
            this.sym_tex = this.symb_0;
            this.sym_text_ja = "Pech, Unglück, negativ";
            this.sym_text_nein = "Pech, Unglück, negativ";
        }

        if (click_rotate.symbol == "1")
        {
            this.sym_tex = this.symb_1;
            this.sym_text = "Visionen, Perspektive, Führung, Macht";
        }

        if (click_rotate.symbol == "2")
        {
            this.sym_tex = this.symb_2;
            this.sym_text = "Weisheit, Erkenntnis, Geheimnis";
        }

        if (click_rotate.symbol == "3")
        {
            this.sym_tex = this.symb_3;
            this.sym_text = "Temparament, Energisch, Führung, Gnade";
        }

        if (click_rotate.symbol == "4")
        {
            this.sym_tex = this.symb_4;
            this.sym_text = "Sensibilität, Intuition, Ruhe, Stille, Entspannung";
        }

        if (click_rotate.symbol == "5")
        {
            this.sym_tex = this.symb_5;
            this.sym_text = "Luft, Ubersicht, Entdeckung, Vorstellung";
        }

        if (click_rotate.symbol == "6")
        {
            this.sym_tex = this.symb_6;
            this.sym_text = "Loyal, Stärke, Hingabe, Angstlos";
        }

        if (click_rotate.symbol == "7")
        {
            this.sym_tex = this.symb_7;
            this.sym_text = "Dunkelheit, Mangel, Gesundheit, Zweifel, Unentschlossen, Vertrauen";
        }

        if (click_rotate.symbol == "8")
        {
            this.sym_tex = this.symb_8;
            this.sym_text = "Beeinflussung, Sammeln, Suchen, Geheimnisse";
        }

        if (click_rotate.symbol == "9")
        {
            this.sym_tex = this.symb_9;
            this.sym_text = String.Empty;
        }

        if (click_rotate.symbol == "10")
        {
            this.sym_tex = this.symb_10;
            this.sym_text = "Dunkel, Nacht, versteckt, Geheimniss";
        }

        if (click_rotate.symbol == "11")
        {
            this.sym_tex = this.symb_11;
            this.sym_text = "Liebe, Gefühle, Sex, Friede, befriedigung, Sanft, Harmonie";
        }

        if (click_rotate.symbol == "12")
        {
            this.sym_tex = this.symb_12;
            this.sym_text = "Anpassung, veränderung, Klarheit, Erkenntnis, Wandel";
        }

        if (click_rotate.symbol == "13")
        {
            this.sym_tex = this.symb_13;
            this.sym_text = "Balance, Kraft, Naturbewusst, Ausgeglichen, Temperament";
        }

        if (click_rotate.symbol == "14")
        {
            this.sym_tex = this.symb_14;
            this.sym_text = "Zurückhaltung, Abschluss, Grüblerisch, Geheimnis, verdeckt";
        }

        if (click_rotate.symbol == "15")
        {
            this.sym_tex = this.symb_15;
            this.sym_text = "Erdverbunden, Sonne, Ausstrahlung, Weisheit, Treue, Stärke";
        }

        if (click_rotate.symbol == "16")
        {
            this.sym_tex = this.symb_16;
            this.sym_text = "Gegensätzlich, Stürmisch, Wild, Erkennen, Wandlung";
        }

        if (click_rotate.symbol == "17")
        {
            this.sym_tex = this.symb_17;
            this.sym_text = "Führung, Stärke, Energie, unkompliziert, rhytmisch";
        }

        if (click_rotate.symbol == "18")
        {
            this.sym_tex = this.symb_18;
            this.sym_text = "Ordnung, Weisheit, Spirituell";
        }

        if (click_rotate.symbol == "19")
        {
            this.sym_tex = this.symb_19;
            this.sym_text = "Geduld, Veränderung, Wachstum, Perspektive, Entwicklung";
        }

        // "99" is the value symbol_trigger sets in Start, and it restores the default texture.
        if (click_rotate.symbol == "99")
        {
            this.sym_tex = this.symb_99;
        }

        if (UnityEngine.Input.touchCount == 1)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                this.dreh = true;
                // schritt is 10 to 14, because the int overload excludes 15. For example, 12
                // removes 0.12 from h per frame, so h from 100 runs out after about 834 frames.
                this.schritt = UnityEngine.Random.Range(10, 15);
            }
        }

        // Runs after the touch check, so a touch that lands once h is spent cannot restart the
        // spin, and fire stays visible.
        if (!(this.h > 0))
        {
            this.fire.active = true;
            this.dreh = false;
        }

        if (UnityEngine.Input.GetKeyDown("space"))
        {
            this.dreh = true;
            this.schritt = UnityEngine.Random.Range(10, 15);
        }

        if (this.dreh)
        {
            // fire is hidden on every spinning frame and shown again once h is spent.
            this.fire.active = false;
            this.h = this.h - (this.schritt / 100);
            // Both rotations use the same amount with opposite sign, so this object and scheibe
            // counter-rotate about their local z axes at h degrees per second.
            this.transform.Rotate(0f, 0f, UnityEngine.Time.deltaTime * this.h, UnityEngine.Space.Self);
            this.scheibe.transform.Rotate(0f, 0f, -UnityEngine.Time.deltaTime * this.h, UnityEngine.Space.Self);
        }

        // Only after the spin has ended does a touch reload scene 1.
        if (UnityEngine.Input.touchCount >= 1)
        {
            if (!(this.h > 0))
            {
                UnityEngine.Application.LoadLevel(1);
            }
        }
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.style;
        // The back button is a square of side width/6 in the top-right corner. At width 1080 it is
        // 180 pixels wide at x 900, and clicking it loads scene 0.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - (UnityEngine.Screen.width / 6), 0, UnityEngine.Screen.width / 6, UnityEngine.Screen.width / 6), String.Empty, "btn_back"))
        {
            UnityEngine.Application.LoadLevel(0);
        }

        // The label is the static entscheid written by trigger_JA or trigger_NEIN. Clicking it
        // does nothing.
        if (this.entscheid_anzeigen)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 116, (UnityEngine.Screen.height / 2) - 126, 232f, 252f), click_rotate.entscheid, "entscheid"))
            {
            }
        }
    }

    public virtual void Main()
    {
    }
}
