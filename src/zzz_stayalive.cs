/*
 * Keeps a single object alive across scene loads that owns the frame-visibility flag other scripts
 * read, and pops a one-time OK dialog as each of streamed levels 1, 2 and 3 finishes loading.
 */
using UnityEngine;

public class zzz_stayalive : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scenes; a copy created by a later scene load sees true and destroys
    /// itself.
    /// </summary>
    static bool spawned = false;

    /// <summary>
    /// Starts true and flips on each h key event; the level scripts show their frames while it is
    /// true.
    /// </summary>
    public static bool ftoggle = true;

    /// <summary>
    /// Centered by integer math in Awake; e.g. 1024x768 gives x 412, y 234.
    /// </summary>
    Rect windowRect;
    
    /// <summary>
    /// Update keeps setting the show flags once a level is streamed, so the show_once flags,
    /// cleared by OK, are what keep each dialog closed.
    /// </summary>
    bool show1 = false;
    bool show2 = false;
    bool show3 = false;
    bool show_once1 = true;
    bool show_once2 = true;
    bool show_once3 = true;
    
	void Awake ()
    {
        windowRect = new Rect ((Screen.width - 200) / 2, (Screen.height - 300) / 2, 200, 60);
        if (!spawned)
        {
            spawned = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
           
            DestroyImmediate(gameObject);
        }
    }

	void OnGUI(){
		if (Event.current.Equals(Event.KeyboardEvent("h"))) { // Hide Frame
			ftoggle = !ftoggle;
		}
        if (show1 && show_once1)
        {
            windowRect = GUI.Window(0, windowRect, DialogWindow, "The ride is ready now!");

        }
        if (show2 && show_once2)
        {
            windowRect = GUI.Window(1, windowRect, DialogWindow2, "Captain EO is ready now!");

        }
        if (show3 && show_once3)
        {
            windowRect = GUI.Window(2, windowRect, DialogWindow3, "The Image Works is ready now!");

        }
    }
    
    void Update()
    {
        // Progress reaches 1 once level 1 is fully streamed.
        if(Application.GetStreamProgressForLevel(1) == 1f)
        {
            show1 = true;
        }
        if (Application.GetStreamProgressForLevel(2) == 1f)
        {
            show2 = true;
        }
        if (Application.GetStreamProgressForLevel(3) == 1f)
        {
            show3 = true;
        }
    }
    
    void DialogWindow(int windowID)
    {
        if (GUI.Button(new Rect(5, 20, windowRect.width - 10, 20), "OK"))
        {
            show_once1 = false;
            show1 = false;
        }
    }

    void DialogWindow2(int windowID)
    {
        if (GUI.Button(new Rect(5, 20, windowRect.width - 10, 20), "OK"))
        {
            show_once2 = false;
            show2 = false;
        }
    }

    void DialogWindow3(int windowID)
    {
        if (GUI.Button(new Rect(5, 20, windowRect.width - 10, 20), "OK"))
        {
            show_once3 = false;
            show3 = false;
        }
    }

}
