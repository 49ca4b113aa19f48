/*
 * Draws a screen with a title, a button that opens a store page in the browser, a text area and a
 * back button that returns to scene 0. All sizes come from integer divisions of the screen size.
 */
using System;

[Serializable]
public class ioo_more : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin style;

    public bool fenster;

    public virtual void Start()
    {
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.style;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height / 4), "unser neues orakel", "titel"))
        {
        }

        // The square is half the screen width on each side and centred horizontally. Its bottom
        // edge sits at the vertical middle of the screen.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 4), (UnityEngine.Screen.height / 2) - (UnityEngine.Screen.width / 2), UnityEngine.Screen.width / 2, UnityEngine.Screen.width / 2), "in PlayStore öffnen", "btn_planora"))
        {
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.drasario.planora");
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - ((UnityEngine.Screen.width - 100) / 2), (UnityEngine.Screen.height / 2) + (UnityEngine.Screen.height / 14), UnityEngine.Screen.width - 100, UnityEngine.Screen.height / 10), String.Empty, "txt_planora"))
        {
        }

        // At height 1920, height/7 is 274, so this button spans y 1508 to 1782.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 2), UnityEngine.Screen.height / 2 + (2 * (UnityEngine.Screen.height / 7)), UnityEngine.Screen.width, UnityEngine.Screen.height / 7), "back", "exit"))
        {
            UnityEngine.Application.LoadLevel(0);
        }
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Window callback: pressing the how_play layout button sets fenster to false.
    /// </summary>
    public virtual void DoMyWindow(int windowID)
    {
        if (UnityEngine.GUILayout.Button("how_play"))
        {
            this.fenster = false;
        }
    }

    public virtual void Main()
    {
    }
}
