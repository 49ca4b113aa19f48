/*
 * Draws the start menu: a title band, then play to load scene 1, more to load scene 3, and exit to
 * quit the application. The buttons are full-width bands sized by integer divisions of the screen
 * height.
 */
using System;

[Serializable]
public class ioo_start : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin style;

    public bool fenster;

    public virtual void Start()
    {
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.style;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height / 4), "inca owl oracle", "titel"))
        {
        }

        // The play band covers the second quarter of the height; at height 1920 it spans y 480 to
        // 960.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 2), (UnityEngine.Screen.height / 2) - (UnityEngine.Screen.height / 4), UnityEngine.Screen.width, UnityEngine.Screen.height / 4), "P L A Y", "btn_play"))
        {
            UnityEngine.Application.LoadLevel(1);
        }

        // The more band starts height/14 below the middle. At height 1920 that is y 1097, and the
        // band is 274 pixels tall.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 2), (UnityEngine.Screen.height / 2) + (UnityEngine.Screen.height / 14), UnityEngine.Screen.width, UnityEngine.Screen.height / 7), "more", "txt_more"))
        {
            UnityEngine.Application.LoadLevel(3);
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 2), UnityEngine.Screen.height / 2 + (2 * (UnityEngine.Screen.height / 7)), UnityEngine.Screen.width, UnityEngine.Screen.height / 7), "exit", "exit"))
        {
            UnityEngine.Application.Quit();
        }
    }

    public virtual void Update()
    {
    }

    public virtual void DoMyWindow(int windowID)
    {
        // Window callback: pressing the how_play layout button sets fenster to false.
        if (UnityEngine.GUILayout.Button("how_play"))
        {
            this.fenster = false;
        }
    }

    public virtual void Main()
    {
    }
}
