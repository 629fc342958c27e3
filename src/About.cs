/*
 * Draws a scrollable credits screen and lets the player scroll it by dragging, with inertia after
 * release. Update reads a single touch each frame. A drag moves the scroll offset directly, and a
 * swipe that ends with a large last-frame delta stores a velocity and the release time. On frames
 * without exactly one touch, Update decays that velocity linearly to zero over inertiaDuration and
 * adds it to the offset that OnGUI passes into GUILayout.BeginScrollView. OnGUI also lays out logo
 * buttons that open web pages and a home button that returns to the main menu.
 */
using UnityEngine;

public class About : BaseScreen {

    private Vector2 scrollViewVect = new Vector2 (0, 0);
    /// <summary>
    /// -1 means no row is selected, and every cancel, move or touch-free frame resets it to -1.
    /// </summary>
    private int selected = -1;

    // inertia
    private const float inertiaDuration = 0.5f;                // duration over which the velocity linearly decreases to zero when a touch ends
    private float scrollVelocity;
    private float timeTouchPhaseEnded;
    private float previousDelta;

    public int numRows; //Number of rows in list

    public Vector2 rowSize;//The sizes of the various little quads
    public Vector2 windowMargin;
    public Vector2 listMargin; //The marigns from the sides

    public Texture[] logos;
    public Texture arrowUp;
    public Texture arrowDown;


    private void Update ()
        {
            // process touches
            if (iPhoneInput.touchCount == 1)
            {
                iPhoneTouch touch = iPhoneInput.touches[0];
                
                if (touch.phase == iPhoneTouchPhase.Canceled)
                {
                    selected = -1; // end selection
                    previousDelta = 0;
                }
                else if (touch.phase == iPhoneTouchPhase.Moved)
                {
                    selected = -1; // end selection
                    previousDelta = touch.deltaPosition.y;
                    // The drag delta is added straight to the scroll offset on each Moved frame,
                    // so the list follows the finger pixel for pixel.
                    scrollViewVect.y += touch.deltaPosition.y;
                }
                else if (touch.phase == iPhoneTouchPhase.Ended)
                {
                        if (selected > -1)
                        {
                            Debug.Log("Player selected row " + selected);
                        }
                        else
                        {
                            // if no selection involved then consider dragging
                            if (Mathf.Abs(touch.deltaPosition.y) >= 10)
                            {
                                // Velocity is the final frame's delta divided by its duration and
                                // truncated to an int; for example, 20 pixels in 0.02 s gives 1000
                                // pixels per second.
                                scrollVelocity = (int)(touch.deltaPosition.y / touch.deltaTime);
                            }
                            // The release time is recorded even when no velocity was set, because
                            // the inertia fraction t below is measured from it.
                            timeTouchPhaseEnded = Time.time;
                        }
                    }
                
                        }
            else
            {
                selected = -1; // no selection if touches < 1
                
                // apply inertia if needed
                if (scrollVelocity != 0.0f)
                {
                    // slow down over time
                    float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
                    float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    scrollViewVect.y += frameVelocity * Time.deltaTime;
                    
                    // after N seconds, we've stopped
                    if (t >= 1.0f)
                        scrollVelocity = 0.0f;
                }

                
            
            }

        }

    // draw the bulk of it
    // assign labesl with logo soynd effects, and textures
    // lists who done the game
    void OnGUI () {
        DrawBackground();

        GUI.skin = GetSkin(0);
        GUILayout.BeginVertical(GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));

        GUILayout.Label(ma.headings[8], GUILayout.Width(BaseScreen.btnWidth), GUILayout.Height(btnHeight), GUILayout.ExpandWidth (true));

        GUILayout.BeginHorizontal(GUILayout.ExpandWidth(true));
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.Label(arrowUp, GUILayout.ExpandWidth(true), GUILayout.Height(btnHeight));
        // BeginScrollView returns the offset after any scrolling done by the GUI itself, so touch
        // inertia and GUI scrolling share scrollViewVect, and changes made in Update show on the
        // next OnGUI.
        scrollViewVect = GUILayout.BeginScrollView (scrollViewVect, GUILayout.Width(Screen.width*0.75f));
        // Skin 2 styles the scrolling content, and skin 0 is set again before the home button.
        GUI.skin = GetSkin(2);

        // Gap between credit groups, larger on high-resolution screens.
        float labelSpacer;
        if (Settings.IsHighRes()) {
            labelSpacer = 15;
        } else {
            labelSpacer = 8;
        }
        GUILayout.Label("Rocket Compulsion the iPhone game is based on the documentary, Rocket Compulsion. The film is about an Australian Pilot, Peter Lindqvist who builds and flies his own Rocket Belt.");
        GUILayout.BeginHorizontal();
        // The logos array must hold at least five textures, or indexing here and below throws;
        // indices 3 and 4 are clickable links, while 0 to 2 are shown as plain labels.
        if (GUILayout.Button(logos[3], GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true))) {
            Application.OpenURL("http://www.film-site.example/");
        } 

        if (GUILayout.Button(logos[4], GUILayout.Height(btnHeight))) {
            Application.OpenURL("http://www.facebook.com/#!/pages/Rocket-Compulsion/000000000000000");
        }


        GUILayout.EndHorizontal();

        // Section headings are buttons whose click result is ignored, so they only borrow button
        // styling.
        GUILayout.Button("Executive Producers");
        GUILayout.Label("Paul Hartwell");
        GUILayout.Label("Simon Tarrant");
        GUILayout.Label("Joanna Brindle");
        GUILayout.Label("Karen Oakes");
        GUILayout.Label("Peter Lindqvist");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Producer");
        GUILayout.Label("Hannah Pryce");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Produced by");
        GUILayout.Label("Laura Whitcombe");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Game by");
        GUILayout.Label(logos[0]);
        GUILayout.Label(logos[1]);
        GUILayout.Label(logos[2]);
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Lead Developer");
        GUILayout.Label("Ben Ashdown");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Character and Screen design");
        GUILayout.Label("Jin Wei Lo");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("3D Design");
        GUILayout.Label("Oscar Fenwick-Lee");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Audio & Sound Design");
        GUILayout.Label("Laura Whitcombe");
        GUILayout.Label("Dan Moretti");
        GUILayout.Space(labelSpacer);

        GUILayout.Button("Testers");
        GUILayout.Label("Ruby Mae Hartwell"); 
        GUILayout.Label("Sam Hartwell");
        GUILayout.Label("Neil Carver");
        GUILayout.Label("Gavin Doyle");
        GUILayout.Label("Martin Ellery");
        GUILayout.Label("Joanna Brindle");
        GUILayout.Label("Lewis Tarrant");
        GUILayout.Label("Adam Tarrant");
        GUILayout.Label("Chloe Tarrant");

        GUILayout.EndScrollView ();
        // This sets alignment on the label style of the skin object currently assigned, so the
        // change stays with that skin for later draws.
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUILayout.Label(arrowDown, GUILayout.ExpandWidth(true), GUILayout.Height(btnHeight));
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUI.skin = GetSkin(0);
        if (GUILayout.Button(ma.btnTextures[(int)MainAssets.ButtonTextures.home_btn], GUILayout.Width(BaseScreen.btnWidth), GUILayout.Height(btnHeight), GUILayout.ExpandWidth(true))) {
          // Returns to the main menu with the back sound.
          LoadSceneWithSound(Scenes.MAIN_MENU, ma.soundEffects[(int)MainAssets.SoundEffects.back_btn]);
        }

        GUILayout.EndVertical();

    }
}
