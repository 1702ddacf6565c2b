/*
 * Draws the editing panel for the selected level item as a Unity immediate-mode GUI window, with a
 * different layout of text fields, toggles, scroll lists and buttons chosen by the window ID. Each
 * row reads and writes a class-level GUI* field through LabelText, so edits survive between GUI
 * events and are kept apart from the live objects until OBJECTApply, OBJECTDelete or
 * EDITORDuplicate is called. GUIwindowI is the running vertical position of the next row and is
 * reset to 25 on every call. Cases with scroll lists first set GUIscrollHeight from that position
 * and then draw the lists. The Apply/Remove/Duplicate bar is drawn at the bottom of the panel, and
 * an invisible full-panel button is drawn last.
 */
using System;
using System.Xml;
using UnityEngine;

public partial class LevelEditorScript : MonoBehaviour
{
    /// <summary>
    /// Has the int-ID shape of a Unity GUI window callback, and the ID alone picks the layout.
    /// Because immediate-mode GUI calls this once for every event, the whole panel is rebuilt and
    /// re-laid-out on each call. No value is returned: the results are the GUI* fields written back
    /// and the apply, delete and duplicate calls made when a button or Return triggers them.
    /// </summary>
    public virtual void EDITWindowFunction(int windowID)
    {
        // Sets is_xml_win to 1 whenever a mouse press, release or drag is delivered to this
        // window. Nothing in this method sets it back, so it only ever changes to 1 here and its
        // reset has to be handled by its other users.
        if (Event.current.type == EventType.MouseDown || Event.current.type == EventType.MouseUp || Event.current.type == EventType.MouseDrag)
        {
            is_xml_win = 1;
        }
        // Resets the row cursor to 25, just below the window title area, so the rows of this call
        // start from the top. Without this reset the cursor would keep growing across GUI events
        // and the rows would drift down the panel.
        GUIwindowI = 25;
        // Each case draws one layout for one kind of item. Any ID without its own case, such as 5
        // or 20, falls through to the default layout at the end of the switch.
        switch (windowID)
        {
            // This layout has no Type or Name field. It edits Parent, intensity, color and the two
            // angles, plus a Dark Light toggle, and its button bar offers only Apply and Remove.
            case 0:
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIintensity = this.LabelText(new Rect(5, 0, Screen.width * 0.25f - 10, 20), 0.25f, GUIintensity, "intensity");
                GUIcolor = this.LabelText(new Rect(5, 0, Screen.width * 0.25f - 10, 20), 0.25f, GUIcolor, "color");
                GUIangx = this.LabelText(new Rect(5, 0, Screen.width * 0.25f - 10, 20), 0.25f, GUIangx, "angx");
                GUIangy = this.LabelText(new Rect(5, 0, Screen.width * 0.25f - 10, 20), 0.25f, GUIangy, "angy");
                // The toggle is placed at the live row cursor instead of at a fixed y, so it sits
                // below whatever rows the LabelText calls above have used.
                GUIdarklight = GUI.Toggle(new Rect(5, GUIwindowI, Screen.width * 0.25f - 10, 20), GUIdarklight, "Dark Light");
                // Moves the cursor down by 25, which is the 20-pixel toggle height plus a 5-pixel
                // gap, so any later row or scroll-height calculation starts below the toggle.
                GUIwindowI += 25;
                // In the two-button bar each button is half of the inner width W =
                // Screen.width*0.25-10. For example, with a 1280-pixel screen W is 310, so each
                // button is 155 wide, one at x 5 and one at x 160. The bar sits at
                // Screen.height*0.75-35 and is 30 tall, which leaves 5 pixels below it. Pressing
                // Return during a key-down event also triggers Apply.
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    // Apply runs in the same GUI event as the click or key press, using the GUI*
                    // values as they stand after the rows above have been drawn in this call.
                    OBJECTApply();
                }
                // Remove has no keyboard shortcut, so deleting always needs a click on the button.
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.5f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                break;
            // This is the smallest layout: only Type, Parent, X and Y, with a single Apply button.
            // There is no Remove and no Duplicate, so these items cannot be deleted or copied from
            // this panel.
            case 1:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                // Apply is half the inner width here even though it is the only button, so the
                // right half of the bar stays empty.
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                break;
            // This layout pairs the editable type name with a PulleyNoCollider toggle and rope
            // settings: ang, ropedir, len and minlen.
            case 2:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                // The toggle is drawn before the type check below, so the check sees the value the
                // user set during this same event.
                GUIpulleynocollider = GUI.Toggle(new Rect(5, GUIwindowI, Screen.width * 0.25f - 10, 20), GUIpulleynocollider, "PulleyNoCollider");
                GUIwindowI += 25;
                // The toggle only matters while the type name is one of the two pulley names; for
                // any other type it is drawn but leaves the type name unchanged.
                if (GUIwindowTypeNameNew == "PulleyNoCollider" || GUIwindowTypeNameNew == "Pulley")
                {
                    // When the toggle is on, the type name is forced to the no-collider name, and
                    // when it is off, to the plain name. For example, with type "Pulley" and the
                    // box ticked, the name becomes "PulleyNoCollider" before Apply can read it.
                    // Because this runs on every event, typing either pulley name by hand is
                    // overridden by the toggle.
                    if (GUIpulleynocollider)
                    {
                        GUIwindowTypeNameNew = "PulleyNoCollider";
                    }
                    else
                    {
                        GUIwindowTypeNameNew = "Pulley";
                    }

                }
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIropedir = this.LabelText(new Rect(5, 100, Screen.width * 0.25f - 10, 20), 0.25f, GUIropedir, "ropedir");
                GUIlen = this.LabelText(new Rect(5, 125, Screen.width * 0.25f - 10, 20), 0.25f, GUIlen, "len");
                GUIminlen = this.LabelText(new Rect(5, 150, Screen.width * 0.25f - 10, 20), 0.25f, GUIminlen, "minlen");
                // GUIscrollHeight is the space left between the row cursor, plus a 40-pixel
                // margin, and the bottom of the panel at Screen.height*0.75. For example, with an
                // 800-pixel screen and the cursor at 225, it is 600 - 265 = 335. This layout has
                // one list, so it keeps the full height.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                // InternalScrollArea is called right after GUIscrollHeight is set, so it is drawn
                // with the space that is left in this layout.
                InternalScrollArea();
                // The three-button bar gives each button a third of W, about 103.3 pixels when W
                // is 310. The buttons start at x 5, about 108.3 and about 211.6, with no gap
                // between them.
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                // The second button's x is one third of W plus the 5-pixel left margin, so it
                // begins where Apply ends.
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                // Duplicate's x adds a second third of W, so the three buttons together span from
                // 5 to about W+5.
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }
                break;
            // Type, Name, X, Y and ang with Apply only. This layout has no scroll lists and no
            // Remove or Duplicate.
            case 3:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                break;
            // This layout adds radius, angvel, sway and friction to the usual identity and
            // position fields, and shows two scroll lists stacked below them.
            case 4:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIscaleRadius = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIscaleRadius, "Radius");
                GUIangvel = this.LabelText(new Rect(5, 100, Screen.width * 0.25f - 10, 20), 0.25f, GUIangvel, "angvel");
                GUIang = this.LabelText(new Rect(5, 125, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIsway = this.LabelText(new Rect(5, 125, Screen.width * 0.25f - 10, 20), 0.25f, GUIsway, "sway");
                GUIfriction = this.LabelText(new Rect(5, 125, Screen.width * 0.25f - 10, 20), 0.25f, GUIfriction, "friction");
                // The remaining space is measured from the cursor as it stands after all the rows
                // above have been drawn, so every row counts toward it.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                // The space is halved because two scroll lists share it. For example, 335 pixels
                // left gives each list 167.5.
                GUIscrollHeight *= 0.5f;
                // The tween list is drawn first and the internal list after it; both are drawn
                // after GUIscrollHeight has been halved.
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }
                break;
            // This layout edits emitter timing and direction: emitvel, the min and max frequency,
            // the first-shot min and max frequency, randang and angstep. The two lists share the
            // space left below those rows.
            case 6:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIemitvel = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIemitvel, "emitvel");
                GUIminfreq = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIminfreq, "minfreq");
                GUImaxfreq = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUImaxfreq, "maxfreq");
                GUIfirstminfreq = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIfirstminfreq, "firstminfreq");
                GUIfirstmaxfreq = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIfirstmaxfreq, "firstmaxfreq");
                GUIrandang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIrandang, "randang");
                GUIangstep = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIangstep, "angstep");
                // This is the same two-list split as in the other layouts. It reads the cursor
                // after the angstep row.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                GUIscrollHeight *= 0.5f;
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout shows position, a len field and the shared two-list scroll area, with
            // the full button bar.
            case 7:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIlen = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIlen, "len");
                // Halved below, because the tween and internal lists both follow.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                GUIscrollHeight *= 0.5f;
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }
                break;
            // This layout adds ang and scale to the usual fields, and shows only the tween list.
            case 8:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                // Not halved here, because TweenScrollArea is the only list and gets the whole
                // remaining height.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                // There is no internal list in this layout, so the full GUIscrollHeight goes to
                // the tween list.
                TweenScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // Same fields and single tween list as the layout above, under a separate ID.
            case 9:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                // This is the full-height calculation for the one tween list below it.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                TweenScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }
                break;
            // This layout adds a Z position, the action text and a knotdist field, with the action
            // list between them. No GUIscrollHeight is set in this case before ActionScrollArea.
            case 10:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                // The action text field is drawn directly above ActionScrollArea, which follows in
                // the same row order.
                GUIaction = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                // ActionScrollArea comes between the action and knotdist fields, so knotdist is
                // drawn after it.
                ActionScrollArea();
                GUIknotdist = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUIknotdist, "knotdist");
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout has the most rows: Z, ang, scale, action with its list, knotdist, and
            // then both the tween and internal lists.
            case 11:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                ActionScrollArea();
                GUIknotdist = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIknotdist, "knotdist");
                // The height is set only after the action list and knotdist rows, so the split
                // below measures from under those rows. The action list itself is drawn before
                // this assignment.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                GUIscrollHeight *= 0.5f;
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This is like the layout above but has only the internal list, which gets the whole
            // remaining height.
            case 12:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                ActionScrollArea();
                GUIknotdist = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIknotdist, "knotdist");
                // The height is not halved, because InternalScrollArea is the only list that
                // follows.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                // No tween list is drawn in this layout.
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout has ang and scale but no Z, action or knotdist, and shows both tween and
            // internal lists.
            case 13:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                // The height is halved for the two lists that follow. With 600 pixels of panel and
                // the cursor at 200, (600 - 240) * 0.5 = 180 each.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                GUIscrollHeight *= 0.5f;
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout has Z, ang, scale and action with its list, then both tween and internal
            // lists; there is no knotdist row.
            case 14:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                ActionScrollArea();

                // Computes the halved height in one expression. It gives the same result as the
                // two-step form used by the other layouts, for example (600 - 265) * 0.5 = 167.5.
                GUIscrollHeight = (Screen.height * 0.75f - (GUIwindowI + 40)) * 0.5f;
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout has the identity, position, ang, scale and action fields with the action
            // list, and no tween or internal list.
            case 15:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                // ActionScrollArea is the last row of this layout; no GUIscrollHeight is set in
                // this case before it.
                ActionScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout matches the one above but adds a knotdist row after the action list.
            case 16:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                // ActionScrollArea sits between the action and knotdist rows.
                ActionScrollArea();

                GUIknotdist = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIknotdist, "knotdist");
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout has no Z, ang or scale. It adds sway and follow fields after the action
            // list.
            case 17:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                ActionScrollArea();

                // Sway and follow come after the action list and before the button bar; there are
                // no tween or internal lists here.
                GUIsway = this.LabelText(new Rect(5, 125, Screen.width * 0.25f - 10, 20), 0.25f, GUIsway, "sway");
                GUIfollow = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIfollow, "follow");

                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout edits level-wide settings instead of a placed item: the bounds, xscale,
            // music and ambiance with their lists, and the rope limits. There are no Type, Name,
            // Remove or Duplicate controls.
            case 18:

                GUIleft = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIleft, "left");
                GUIright = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIright, "right");
                GUItop = this.LabelText(new Rect(5, 75, Screen.width * 0.25f - 10, 20), 0.25f, GUItop, "top");
                GUIbottom = this.LabelText(new Rect(5, 100, Screen.width * 0.25f - 10, 20), 0.25f, GUIbottom, "bottom");
                GUIxscale = this.LabelText(new Rect(5, 125, Screen.width * 0.25f - 10, 20), 0.25f, GUIxscale, "xscale");
                // Each of the music and ambiance fields is drawn directly above its own scroll
                // list.
                GUImusic = this.LabelText(new Rect(5, 150, Screen.width * 0.25f - 10, 20), 0.25f, GUImusic, "music");
                MusicScrollArea();
                GUIambiance = this.LabelText(new Rect(5, 175, Screen.width * 0.25f - 10, 20), 0.25f, GUIambiance, "ambiance");
                AmbianceScrollArea();
                GUIropehigh = this.LabelText(new Rect(5, 200, Screen.width * 0.25f - 10, 20), 0.25f, GUIropehigh, "ropehigh");
                GUIropelow = this.LabelText(new Rect(5, 225, Screen.width * 0.25f - 10, 20), 0.25f, GUIropelow, "ropelow");

                // The Hint and Import Hint buttons share one row at the live cursor. Hint is
                // W*0.5-5 wide at x 5, and Import Hint is W*0.5 wide at x W*0.5+5, which leaves a
                // 5-pixel gap between them.
                if (GUI.Button(new Rect(5, GUIwindowI, (Screen.width * 0.25f - 10) * 0.5f - 5, 30), "Hint"))
                {
                    SelectHintWindow();
                }
                // Import Hint starts at the same offset where Hint ends plus 5 pixels, and it
                // stretches to the right edge of the inner width.
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.5f + 5, GUIwindowI, (Screen.width * 0.25f - 10) * 0.5f, 30), "Import Hint"))
                {
                    // OBJECTApply runs right after ImportHint returns, in the same click, so
                    // whatever ImportHint has written is applied without a separate Apply press.
                    ImportHint();
                    OBJECTApply();
                }
                // Adds 35 to the cursor, which is the 30-pixel button height plus a 5-pixel gap,
                // so the Dark Level toggle goes below the hint row.
                GUIwindowI += 35;
                // The Dark Level toggle is read and written on every event; its new value takes
                // effect only through the Apply below.
                GUIdarklevel = GUI.Toggle(new Rect(5, GUIwindowI, Screen.width * 0.25f - 10, 20), GUIdarklevel, "Dark Level");
                GUIwindowI += 25;
                // Only Apply is offered, at half width, because the level settings cannot be
                // removed or duplicated here.
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                break;
            // IDs 35 and 30 share one layout: identity fields plus X and Y, with no lists and the
            // full button bar.
            case 35:
            case 30:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }

                break;
            // This layout edits a hint: popup text, arrow, key and the popup X/Y offset, followed
            // by the hint list.
            case 32:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIpopup = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIpopup, "popup");
                GUIarrow = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIarrow, "arrow");
                GUIkey = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIkey, "key");
                GUIpopupx = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIpopupx, "popupX");
                GUIpopupy = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIpopupy, "popupY");
                // Full height for the single hint list, measured after the popupY row.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                // HintScrollArea is drawn right after GUIscrollHeight is set, so it uses all of
                // the remaining space.
                HintScrollArea();
                // This layout has a two-button bar, Apply and Remove at half width each, with no
                // Duplicate.
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.5f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.5f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                break;
            // This layout adds fusedir and time rows after the action list and knotdist, and has
            // no tween or internal lists.
            case 34:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                ActionScrollArea();

                GUIknotdist = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIknotdist, "knotdist");
                // Fusedir and time are the last rows before the button bar.
                GUIfusedir = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIfusedir, "fusedir");
                GUItime = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUItime, "time");
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }
                break;
            // Any window ID not matched above uses this full layout. It is the same as the layout
            // with ID 11: Z, ang, scale, action with its list, knotdist, and then the tween and
            // internal lists sharing the remaining height.
            default:
                GUIwindowTypeNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowTypeNameNew, "Type");
                GUIwindowNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowNameNew, "Name");
                GUIwindowParentNameNew = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIwindowParentNameNew, "Parent");
                GUIposX = this.LabelText(new Rect(5, 25, Screen.width * 0.25f - 10, 20), 0.25f, GUIposX, "X");
                GUIposY = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposY, "Y");
                GUIposZ = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIposZ, "Z");
                GUIang = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIang, "ang");
                GUIscale = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIscale, "scale");
                GUIaction = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIaction, "action");
                ActionScrollArea();

                GUIknotdist = this.LabelText(new Rect(5, 50, Screen.width * 0.25f - 10, 20), 0.25f, GUIknotdist, "knotdist");
                // Measured after knotdist, and then halved for the two lists that follow.
                GUIscrollHeight = Screen.height * 0.75f - (GUIwindowI + 40);
                GUIscrollHeight *= 0.5f;
                TweenScrollArea();
                InternalScrollArea();
                if (GUI.Button(new Rect(5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Apply") || (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
                {
                    OBJECTApply();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Remove"))
                {
                    OBJECTDelete();
                }
                if (GUI.Button(new Rect((Screen.width * 0.25f - 10) * 0.3333f + 5 + (Screen.width * 0.25f - 10) * 0.3333f, Screen.height * 0.75f - 35, (Screen.width * 0.25f - 10) * 0.3333f, 30), "Duplicate"))
                {
                    EDITORDuplicate();
                }
                break;
        }
        // Drawn last and unlabelled, this button covers the whole 0.25 by 0.75 screen panel with
        // the plain Label style. Because every other control has already had first claim on the
        // event, only mouse input that none of them used reaches it. Its return value is
        // discarded.
        GUI.Button(new Rect(0, 0, Screen.width * 0.25f, Screen.height * 0.75f), string.Empty, "Label");
    }
}
