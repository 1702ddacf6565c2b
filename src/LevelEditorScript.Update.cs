/*
 * Handles every frame of a level editor's input: keyboard shortcuts, arrow-key nudging of the
 * selected object, mouse picking and dragging, and writing finished moves back into the level XML
 * held in editorbridge.m_text. Mouse-down sets is_dragging to a mode: 1 for a level object, 2 for
 * a menu button, 3 for a tween handle, 4 for a hint handle. It also records the cursor start in
 * Min_Move and the offset from cursor to object. Frames with the button held move the object only
 * once the cursor has travelled past Min_Move_Size, and the release block then commits the result.
 * Arrow nudges reuse the mode-1 commit through a KeysTimer delay and the keysCommit flag. At the
 * end, the EditorMark and InternalMark markers are placed over the selection and cursor, or parked
 * out of view at y = -100.
 */
using System.Collections;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

public partial class LevelEditorScript : MonoBehaviour
{
    public virtual void Update()
    {
        // Shortcuts fire only when no IMGUI control holds keyboard focus and is_xml_win is 0, so
        // typing in a text field or the XML window does not trigger them.
        if (GUIUtility.keyboardControl == 0 && this.is_xml_win == 0)
        {
            // Shift+Return, Shift+P, Shift+Z and Shift+D are each tested on their own, so more
            // than one can fire in the same frame; Delete below needs no Shift.
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                if (Input.GetKeyDown(KeyCode.Return))
                    this.EDITORApply();
                if (Input.GetKeyDown(KeyCode.P))
                    this.EDITORPlay();
                if (Input.GetKeyDown(KeyCode.Z))
                    this.EDITORUndo();
                if (Input.GetKeyDown(KeyCode.D))
                    this.EDITORDuplicate();
            }
            if (Input.GetKeyDown(KeyCode.Delete))
                this.OBJECTDelete();
        }
        // All level editing below needs editorbridge.m_staticDecode to be true, in addition to the
        // same focus conditions as the shortcuts.
        if (this.editorbridge.m_staticDecode && GUIUtility.keyboardControl == 0 && this.is_xml_win == 0)
        {
            // Set to 1 once keyboard nudging has been idle for KeysInterval; it forces the release
            // block below to save the nudged position even though no mouse event happened this
            // frame.
            int keysCommit = 0;
            // Arrow nudging only runs while GUIwindowType is positive; the object to move is taken
            // from GUIwindowName, not from the last mouse drag.
            if (this.GUIwindowType > 0)
            {
                if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
                {
                    // Rate limit: a held arrow moves the object at most once every moveRate
                    // seconds. Clearing KeysTimer on each step cancels any pending keyboard commit
                    // while nudging continues.
                    if (Time.time > this.nextMove)
                    {
                        this.nextMove = Time.time + this.moveRate;
                        this.KeysTimer = 0;
                        if (Input.GetKey(KeyCode.UpArrow))
                        {
                            // The object is looked up by its scene path "Objects/" + GUIwindowName
                            // on every step.
                            this.LevelDragObject = GameObject.Find("Objects/" + this.GUIwindowName);
                            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                            {
                                // Shift gives a 0.01 step and snaps local y to hundredths. For
                                // example, 1.234 + 0.01 = 1.244, and Round(124.4) / 100 = 1.24.
                                // Without Shift the step is 0.1 and y snaps to tenths: 1.26 + 0.1
                                // = 1.36, and Round(13.6) / 10 = 1.4.
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.y = this.LevelDragObject.transform.localPosition.y + 0.01f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.y = Mathf.Round(this.LevelDragObject.transform.localPosition.y * 100f) / 100f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            else
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.y = this.LevelDragObject.transform.localPosition.y + 0.1f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.y = Mathf.Round(this.LevelDragObject.transform.localPosition.y * 10f) / 10f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            // GUIposX/GUIposY hold local coordinates as text, and these are
                            // written to the XML on commit. RealWposX/RealWposY hold world
                            // coordinates, which are used to place EditorMark at the end of
                            // Update.
                            this.GUIposY = this.LevelDragObject.transform.localPosition.y.ToString();
                            this.GUIposX = this.LevelDragObject.transform.localPosition.x.ToString();
                            this.RealWposY = this.LevelDragObject.transform.position.y;
                            this.RealWposX = this.LevelDragObject.transform.position.x;
                        }
                        // The arrow branches are independent ifs, so holding Up and Right together
                        // moves the object diagonally within the same step.
                        if (Input.GetKey(KeyCode.DownArrow))
                        {
                            this.LevelDragObject = GameObject.Find("Objects/" + this.GUIwindowName);
                            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.y = this.LevelDragObject.transform.localPosition.y - 0.01f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.y = Mathf.Round(this.LevelDragObject.transform.localPosition.y * 100f) / 100f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            else
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.y = this.LevelDragObject.transform.localPosition.y - 0.1f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.y = Mathf.Round(this.LevelDragObject.transform.localPosition.y * 10f) / 10f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            this.GUIposY = this.LevelDragObject.transform.localPosition.y.ToString();
                            this.GUIposX = this.LevelDragObject.transform.localPosition.x.ToString();
                            this.RealWposY = this.LevelDragObject.transform.position.y;
                            this.RealWposX = this.LevelDragObject.transform.position.x;
                        }
                        // Same pattern on the x axis: minus 0.1 (or 0.01 with Shift), then the
                        // local x is snapped to the matching grid.
                        if (Input.GetKey(KeyCode.LeftArrow))
                        {
                            this.LevelDragObject = GameObject.Find("Objects/" + this.GUIwindowName);
                            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.x = this.LevelDragObject.transform.localPosition.x - 0.01f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.x = Mathf.Round(this.LevelDragObject.transform.localPosition.x * 100f) / 100f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            else
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.x = this.LevelDragObject.transform.localPosition.x - 0.1f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.x = Mathf.Round(this.LevelDragObject.transform.localPosition.x * 10f) / 10f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            this.GUIposY = this.LevelDragObject.transform.localPosition.y.ToString();
                            this.GUIposX = this.LevelDragObject.transform.localPosition.x.ToString();
                            this.RealWposY = this.LevelDragObject.transform.position.y;
                            this.RealWposX = this.LevelDragObject.transform.position.x;
                        }
                        // Mirror of the Left branch with a positive step.
                        if (Input.GetKey(KeyCode.RightArrow))
                        {
                            this.LevelDragObject = GameObject.Find("Objects/" + this.GUIwindowName);
                            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.x = this.LevelDragObject.transform.localPosition.x + 0.01f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.x = Mathf.Round(this.LevelDragObject.transform.localPosition.x * 100f) / 100f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            else
                            {
                                Vector3 pos = this.LevelDragObject.transform.localPosition;
                                pos.x = this.LevelDragObject.transform.localPosition.x + 0.1f;
                                this.LevelDragObject.transform.localPosition = pos;
                                pos = this.LevelDragObject.transform.localPosition;
                                pos.x = Mathf.Round(this.LevelDragObject.transform.localPosition.x * 10f) / 10f;
                                this.LevelDragObject.transform.localPosition = pos;
                            }
                            this.GUIposY = this.LevelDragObject.transform.localPosition.y.ToString();
                            this.GUIposX = this.LevelDragObject.transform.localPosition.x.ToString();
                            this.RealWposY = this.LevelDragObject.transform.position.y;
                            this.RealWposX = this.LevelDragObject.transform.position.x;
                        }
                    }
                }
                // Once an arrow or Shift is released and no arrow, Shift or left mouse button is
                // still held, a commit is scheduled KeysInterval seconds later. Pressing again and
                // moving before then clears it.
                if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
                {
                    if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.Mouse0))
                        this.KeysTimer = Time.time + this.KeysInterval;
                }
            }
            // When the delay has passed, this fakes a finished mode-1 drag that really moved
            // (is_dragging 1, Can_Move 1). The release block then writes GUIposX/GUIposY into the
            // XML exactly once, because KeysTimer is cleared here.
            if (this.KeysTimer != 0 && this.KeysTimer < Time.time)
            {
                this.KeysTimer = 0;
                keysCommit = 1;
                this.is_dragging = 1;
                this.Can_Move = 1;
            }
            // A click is tested twice: first with a ray from the main scene camera, then with a
            // ray from Editor_Camera for menu buttons, each out to 100 units. Both can hit in the
            // same click, and the second can overwrite is_dragging.
            if (Input.GetMouseButtonDown(0))
            {
                this.mainCamera = this.FindCamera();
                RaycastHit hitInfo = new RaycastHit();
                if (Physics.Raycast(this.mainCamera.ScreenPointToRay(Input.mousePosition), out hitInfo, 100f))
                {
                    GameObject hitObject = hitInfo.collider.gameObject;
                    MonoBehaviour.print(hitObject.name);
                    // Tween and hint handles are recognised by object name. Their
                    // EditorButton.usefull_num indexes TweenPREFABS or HintPREFABS, and both kinds
                    // store it in TweenPREFABSNUM.
                    if (hitObject.name == "TweenPREFAB")
                    {
                        this.is_dragging = 3;
                        // The depth of 10 places the cursor point 10 units in front of the camera.
                        // The stored offset keeps the grab point under the cursor during the drag,
                        // and Min_Move is the start point for the movement threshold.
                        this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                        this.Min_Move = this.wpoint;
                        // Can_Move 0 means the cursor has not yet moved far enough, so a plain
                        // click selects without moving anything.
                        this.Can_Move = 0;
                        this.mouse_distant_x = hitObject.transform.position.x - this.wpoint.x;
                        this.mouse_distant_y = hitObject.transform.position.y - this.wpoint.y;
                        this.TweenPREFABSNUM = (hitObject.GetComponent("EditorButton") as EditorButton).usefull_num;
                    }
                    else if (hitObject.name == "HintPREFAB")
                    {
                        this.is_dragging = 4;
                        this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                        this.Min_Move = this.wpoint;
                        this.Can_Move = 0;
                        this.mouse_distant_x = hitObject.transform.position.x - this.wpoint.x;
                        this.mouse_distant_y = hitObject.transform.position.y - this.wpoint.y;
                        this.TweenPREFABSNUM = (hitObject.GetComponent("EditorButton") as EditorButton).usefull_num;
                    }
                    else
                    {
                        // Climbs from the hit collider to the nearest ancestor whose name starts
                        // with "Objects/", stopping at the root; a hit with no such ancestor is
                        // ignored.
                        while (hitObject.name.IndexOf("Objects/") != 0 && hitObject.transform.parent != null)
                            hitObject = hitObject.transform.parent.gameObject;
                        MonoBehaviour.print(hitObject.name);
                        if (hitObject.name.IndexOf("Objects/") == 0)
                        {
                            // Clearing ObjGroupsInt here lets a later menu-button drag start while
                            // is_adding_internal is 0 (see the check on the Editor_Camera hit).
                            this.ObjGroupsInt = 0;
                            this.LevelDragObject = hitObject;
                            this.is_dragging = 1;
                            this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                            this.Min_Move = this.wpoint;
                            this.Can_Move = 0;
                            this.mouse_distant_x = hitObject.transform.position.x - this.wpoint.x;
                            this.mouse_distant_y = hitObject.transform.position.y - this.wpoint.y;
                            // Substring(8) strips the 8-character "Objects/" prefix; for example
                            // "Objects/Box3" becomes "Box3", which is the name used for the window
                            // and for XML lookups.
                            this.SelectObjectWindow(hitObject.name.Substring(8));
                        }
                    }
                }
                // hitInfo is reused, so whatever the first ray found is overwritten here.
                if (Physics.Raycast(this.Editor_Camera.ScreenPointToRay(Input.mousePosition), out hitInfo, 100f))
                {
                    MonoBehaviour.print(hitInfo.collider.name);
                    if (hitInfo.collider.GetComponent("EditorButton"))
                    {
                        // button_type 0 starts a mode-2 drag of the button itself. Type 1
                        // immediately opens the scenery window for its type_name.
                        int buttonType = hitInfo.collider.GetComponent<EditorButton>().button_type;
                        if (buttonType == 0)
                        {
                            // && binds tighter than ||, so the drag is allowed when adding
                            // internally, or when not adding and ObjGroupsInt is 0.
                            if (this.is_adding_internal == 1 || this.is_adding_internal == 0 && this.ObjGroupsInt == 0)
                            {
                                this.is_dragging = 2;
                                this.MenueDragObject = hitInfo.collider.gameObject;
                                this.wpoint = this.Editor_Camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                                // The button's original position is saved so it can be snapped
                                // back to its place in the menu on release.
                                this.old_menue_btn_pos_x = this.MenueDragObject.transform.position.x;
                                this.old_menue_btn_pos_y = this.MenueDragObject.transform.position.y;
                            }
                        }
                        else if (buttonType == 1)
                        {
                            // A usefull_num of exactly 1 sets GUIdarklevelconfirm to true; any
                            // other value clears it before the scenery window opens.
                            if (hitInfo.collider.GetComponent<EditorButton>().usefull_num == 1)
                                this.GUIdarklevelconfirm = true;
                            else
                                this.GUIdarklevelconfirm = false;
                            this.SelectSceneryWindow(hitInfo.collider.GetComponent<EditorButton>().type_name);
                        }
                    }
                }
            }
            if (Input.GetMouseButton(0))
            {
                // Snapshot of is_dragging for this frame's branch choice.
                int dragMode = this.is_dragging;
                if (dragMode == 1)
                {
                    this.mainCamera = this.FindCamera();
                    this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                    if (this.Can_Move == 0)
                    {
                        // The squared distance is compared directly, so Min_Move_Size is a squared
                        // length. A value of 0.04, for example, needs more than 0.2 units of
                        // cursor travel before the object follows.
                        if ((this.Min_Move - this.wpoint).sqrMagnitude > this.Min_Move_Size)
                            this.Can_Move = 1;
                    }
                    else
                    {
                        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                        {
                            // The cursor point plus the grab offset is set in world space, then
                            // local x and y are snapped. RoundToInt returns an int and the
                            // division by 100f yields hundredths, so a local x of 2.347 becomes
                            // 235 / 100 = 2.35.
                            Vector3 pos = this.LevelDragObject.transform.position;
                            pos.x = this.wpoint.x + this.mouse_distant_x;
                            this.LevelDragObject.transform.position = pos;
                            pos = this.LevelDragObject.transform.position;
                            pos.y = this.wpoint.y + this.mouse_distant_y;
                            this.LevelDragObject.transform.position = pos;
                            pos = this.LevelDragObject.transform.localPosition;
                            pos.x = Mathf.RoundToInt(this.LevelDragObject.transform.localPosition.x * 100f) / 100f;
                            this.LevelDragObject.transform.localPosition = pos;
                            pos = this.LevelDragObject.transform.localPosition;
                            pos.y = Mathf.RoundToInt(this.LevelDragObject.transform.localPosition.y * 100f) / 100f;
                            this.LevelDragObject.transform.localPosition = pos;
                        }
                        else
                        {
                            // Without Shift, local x and y snap to tenths instead; for example
                            // 2.347 becomes 23 / 10 = 2.3.
                            Vector3 pos = this.LevelDragObject.transform.position;
                            pos.x = this.wpoint.x + this.mouse_distant_x;
                            this.LevelDragObject.transform.position = pos;
                            pos = this.LevelDragObject.transform.position;
                            pos.y = this.wpoint.y + this.mouse_distant_y;
                            this.LevelDragObject.transform.position = pos;
                            pos = this.LevelDragObject.transform.localPosition;
                            pos.x = Mathf.RoundToInt(this.LevelDragObject.transform.localPosition.x * 10f) / 10f;
                            this.LevelDragObject.transform.localPosition = pos;
                            pos = this.LevelDragObject.transform.localPosition;
                            pos.y = Mathf.RoundToInt(this.LevelDragObject.transform.localPosition.y * 10f) / 10f;
                            this.LevelDragObject.transform.localPosition = pos;
                        }
                        this.GUIposX = this.LevelDragObject.transform.localPosition.x.ToString();
                        this.GUIposY = this.LevelDragObject.transform.localPosition.y.ToString();
                    }
                    // The world coordinates are refreshed even before the threshold is passed, in
                    // which case they simply repeat the unchanged position.
                    this.RealWposX = this.LevelDragObject.transform.position.x;
                    this.RealWposY = this.LevelDragObject.transform.position.y;
                }
                else if (dragMode == 2)
                {
                    // The menu button follows the cursor directly in Editor_Camera space, with no
                    // offset, no threshold and no snapping.
                    this.wpoint = this.Editor_Camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                    Vector3 pos = this.MenueDragObject.transform.position;
                    pos.x = this.wpoint.x;
                    this.MenueDragObject.transform.position = pos;
                    pos = this.MenueDragObject.transform.position;
                    pos.y = this.wpoint.y;
                    this.MenueDragObject.transform.position = pos;
                }
                else if (dragMode == 3)
                {
                    this.mainCamera = this.FindCamera();
                    this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                    if (this.Can_Move == 0)
                    {
                        if ((this.Min_Move - this.wpoint).sqrMagnitude > this.Min_Move_Size)
                            this.Can_Move = 1;
                    }
                    else
                    {
                        // For handles, Shift means free placement. Without Shift, world x and y
                        // are snapped to tenths; this is world space, unlike the local-space
                        // snapping used for level objects.
                        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                        {
                            Vector3 pos = this.TweenPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.x = this.wpoint.x + this.mouse_distant_x;
                            this.TweenPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                            pos = this.TweenPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.y = this.wpoint.y + this.mouse_distant_y;
                            this.TweenPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                        }
                        else
                        {
                            Vector3 pos = this.TweenPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.x = Mathf.RoundToInt((this.wpoint.x + this.mouse_distant_x) * 10f) / 10f;
                            this.TweenPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                            pos = this.TweenPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.y = Mathf.RoundToInt((this.wpoint.y + this.mouse_distant_y) * 10f) / 10f;
                            this.TweenPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                        }
                        // The GUI arrays share the handle's index and receive world coordinates as
                        // text.
                        this.GUItweenX[this.TweenPREFABSNUM] = this.TweenPREFABS[this.TweenPREFABSNUM].transform.position.x.ToString();
                        this.GUItweenY[this.TweenPREFABSNUM] = this.TweenPREFABS[this.TweenPREFABSNUM].transform.position.y.ToString();
                    }
                }
                else if (dragMode == 4)
                {
                    this.mainCamera = this.FindCamera();
                    this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                    if (this.Can_Move == 0)
                    {
                        if ((this.Min_Move - this.wpoint).sqrMagnitude > this.Min_Move_Size)
                            this.Can_Move = 1;
                    }
                    else
                    {
                        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                        {
                            // Hint handles behave exactly like tween handles but use HintPREFABS
                            // and the GUIhint arrays, still indexed by TweenPREFABSNUM.
                            Vector3 pos = this.HintPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.x = this.wpoint.x + this.mouse_distant_x;
                            this.HintPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                            pos = this.HintPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.y = this.wpoint.y + this.mouse_distant_y;
                            this.HintPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                        }
                        else
                        {
                            Vector3 pos = this.HintPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.x = Mathf.RoundToInt((this.wpoint.x + this.mouse_distant_x) * 10f) / 10f;
                            this.HintPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                            pos = this.HintPREFABS[this.TweenPREFABSNUM].transform.position;
                            pos.y = Mathf.RoundToInt((this.wpoint.y + this.mouse_distant_y) * 10f) / 10f;
                            this.HintPREFABS[this.TweenPREFABSNUM].transform.position = pos;
                        }
                        this.GUIhintX[this.TweenPREFABSNUM] = this.HintPREFABS[this.TweenPREFABSNUM].transform.position.x.ToString();
                        this.GUIhintY[this.TweenPREFABSNUM] = this.HintPREFABS[this.TweenPREFABSNUM].transform.position.y.ToString();
                    }
                }
            }
            // The release branch also runs if the button is no longer held while in modes 1 or 2,
            // covering a release the frame missed, or when a keyboard commit is forced through
            // keysCommit.
            if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0) && (this.is_dragging == 1 || this.is_dragging == 2) || keysCommit == 1)
            {
                // A null XmlResolver stops the document from fetching external resources while
                // parsing editorbridge.m_text.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlNodeList xmlNodeList = null;
                int dragMode = this.is_dragging;
                if (dragMode == 1)
                {
                    // is_dragging is cleared first so the not-held clause of the condition above
                    // does not run this commit again next frame.
                    this.is_dragging = 0;
                    // The XML is written only after real movement or a keyboard commit; a plain
                    // click just leaves the object selected.
                    if (this.Can_Move == 1)
                    {
                        this.mainCamera = this.FindCamera();
                        doc.LoadXml(this.editorbridge.m_text);
                        // Every Obj element anywhere in the level whose name attribute equals
                        // GUIwindowName gets the new x and y text.
                        xmlNodeList = doc.SelectNodes("//Obj[@name='" + this.GUIwindowName + "']");
                        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
                        while (enumerator.MoveNext())
                        {
                            object current = enumerator.Current;
                            (current as XmlElement).SetAttribute("x", this.GUIposX);
                            UnityRuntimeServices.Update(enumerator, current);
                            (current as XmlElement).SetAttribute("y", this.GUIposY);
                            UnityRuntimeServices.Update(enumerator, current);
                        }
                        // Every commit path ends the same way: the edited document goes to
                        // SaveXMLDocString, then editorbridge.applyButton runs.
                        this.SaveXMLDocString(doc);
                        this.editorbridge.applyButton();
                    }
                }
                else if (dragMode == 2)
                {
                    // Whatever happens next, the dragged button is first put back at its saved
                    // menu position; the drop point comes from the cursor instead.
                    this.is_dragging = 0;
                    Vector3 btnPos = this.MenueDragObject.transform.position;
                    btnPos.x = this.old_menue_btn_pos_x;
                    this.MenueDragObject.transform.position = btnPos;
                    btnPos = this.MenueDragObject.transform.position;
                    btnPos.y = this.old_menue_btn_pos_y;
                    this.MenueDragObject.transform.position = btnPos;
                    this.wpoint = this.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                    // Without Shift the drop point is snapped to tenths; for example 3.27 becomes
                    // 33 / 10 = 3.3.
                    if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                    {
                        this.wpoint.x = Mathf.RoundToInt(this.wpoint.x * 10f) / 10f;
                        this.wpoint.y = Mathf.RoundToInt(this.wpoint.y * 10f) / 10f;
                    }
                    // Drops are accepted only strictly inside x in (-7.5, 7.5) and y in (-5.5,
                    // 5.5). A drop at x = 8 only returns the button to the menu and adds nothing.
                    if (this.wpoint.x < 7.5f && this.wpoint.x > -7.5f && this.wpoint.y < 5.5f && this.wpoint.y > -5.5f)
                    {
                        this.GUIposX = this.wpoint.x.ToString();
                        this.GUIposY = this.wpoint.y.ToString();
                        this.RealWposX = this.wpoint.x;
                        this.RealWposY = this.wpoint.y;
                        doc.LoadXml(this.editorbridge.m_text);
                        // By default the new item is appended under the root Level element.
                        xmlNodeList = doc.SelectNodes("/Level");
                        // For an internal add, the button is briefly parented to the selected
                        // level object so that its localPosition gives the drop point in that
                        // object's space, rounded to tenths. The original parent and position are
                        // then restored, the target becomes the Obj named GUIinternalWindowName,
                        // and internal mode ends.
                        if (this.is_adding_internal == 1)
                        {
                            Transform parent = this.MenueDragObject.transform.parent;
                            this.MenueDragObject.transform.parent = GameObject.Find("Objects/" + this.GUIwindowName).transform;
                            btnPos = this.MenueDragObject.transform.position;
                            btnPos.x = this.wpoint.x;
                            this.MenueDragObject.transform.position = btnPos;
                            btnPos = this.MenueDragObject.transform.position;
                            btnPos.y = this.wpoint.y;
                            this.MenueDragObject.transform.position = btnPos;
                            this.wpoint.x = Mathf.Round(this.MenueDragObject.transform.localPosition.x * 10f) / 10f;
                            this.wpoint.y = Mathf.Round(this.MenueDragObject.transform.localPosition.y * 10f) / 10f;
                            this.GUIposX = this.wpoint.x.ToString();
                            this.GUIposY = this.wpoint.y.ToString();
                            this.MenueDragObject.transform.parent = parent;
                            btnPos = this.MenueDragObject.transform.position;
                            btnPos.x = this.old_menue_btn_pos_x;
                            this.MenueDragObject.transform.position = btnPos;
                            btnPos = this.MenueDragObject.transform.position;
                            btnPos.y = this.old_menue_btn_pos_y;
                            this.MenueDragObject.transform.position = btnPos;
                            xmlNodeList = doc.SelectNodes("//Obj[@name='" + this.GUIinternalWindowName + "']");
                            this.is_adding_internal = 0;
                        }
                        // The name is computed once from the button's type_name before the loop,
                        // so every appended copy uses it.
                        string objName = this.SetObjName((this.MenueDragObject.GetComponent("EditorButton") as EditorButton).type_name, 1, doc);
                        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
                        while (enumerator.MoveNext())
                        {
                            object parentNode = enumerator.Current;
                            // item_default is an XML fragment whose literal name="", x="" and y=""
                            // attributes are filled in by string replacement. With a drop x of
                            // 1.5, x="" becomes x="1.5"; any attribute not written exactly that
                            // way stays unchanged.
                            string xmlText = (this.MenueDragObject.GetComponent("EditorButton") as EditorButton).item_default.Replace("name=\"\"", "name=\"" + objName + "\"").Replace("x=\"\"", "x=\"" + this.wpoint.x + "\"").Replace("y=\"\"", "y=\"" + this.wpoint.y + "\"");
                            // The fragment is parsed through a reader. MoveToContent skips to its
                            // first element, and doc.ReadNode creates the node inside doc, which
                            // AppendChild requires.
                            XmlTextReader xmlTextReader = new XmlTextReader(new System.IO.StringReader(xmlText));
                            xmlTextReader.XmlResolver = null;
                            xmlTextReader.MoveToContent();
                            XmlNode newChild = doc.ReadNode(xmlTextReader);
                            (parentNode as XmlElement).AppendChild(newChild);
                            UnityRuntimeServices.Update(enumerator, parentNode);
                        }
                        this.SaveXMLDocString(doc);
                        this.editorbridge.applyButton();
                        // The new object is selected by its generated name, opening its window.
                        this.SelectObjectWindow(objName);
                    }
                }
                else if (dragMode == 3)
                {
                    // Tween and hint moves are committed through OBJECTApply and then applyButton,
                    // but only if the drag passed the movement threshold.
                    this.is_dragging = 0;
                    if (this.Can_Move == 1)
                    {
                        this.OBJECTApply();
                        this.editorbridge.applyButton();
                    }
                }
                else if (dragMode == 4)
                {
                    this.is_dragging = 0;
                    if (this.Can_Move == 1)
                    {
                        this.OBJECTApply();
                        this.editorbridge.applyButton();
                    }
                }
            }
        }
        // Both markers are parked at y = -100 when GUIwindowType is 0, 18 or -1, or when
        // editorbridge.m_staticDecode is false.
        if (this.GUIwindowType == 0 || this.GUIwindowType == 18 || this.GUIwindowType == -1 || !this.editorbridge.m_staticDecode)
        {
            Vector3 markPos = this.EditorMark.transform.position;
            markPos.y = -100f;
            this.EditorMark.transform.position = markPos;
            markPos = this.InternalMark.transform.position;
            markPos.y = -100f;
            this.InternalMark.transform.position = markPos;
        }
        else
        {
            // EditorMark is moved only when both GUI coordinate strings are non-empty.
            if (this.GUIposX != string.Empty && this.GUIposY != string.Empty)
            {
                this.mainCamera = this.FindCamera();
                // The selection's world position is projected to the screen through the main
                // camera, then back into Editor_Camera space at depth 10. This lays the mark over
                // the object in the editor overlay.
                this.wpoint = this.mainCamera.WorldToScreenPoint(new Vector3(this.RealWposX, this.RealWposY, 0.0f));
                this.wpoint = this.Editor_Camera.ScreenToWorldPoint(new Vector3(this.wpoint.x, this.wpoint.y, 10f));
                Vector3 markPos = this.EditorMark.transform.position;
                markPos.x = this.wpoint.x;
                this.EditorMark.transform.position = markPos;
                markPos = this.EditorMark.transform.position;
                markPos.y = this.wpoint.y;
                this.EditorMark.transform.position = markPos;
            }
            // While an internal add is pending, InternalMark follows the cursor; otherwise it is
            // parked out of view.
            if (this.is_adding_internal == 1)
            {
                this.wpoint = this.Editor_Camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
                Vector3 markPos = this.InternalMark.transform.position;
                markPos.x = this.wpoint.x;
                this.InternalMark.transform.position = markPos;
                markPos = this.InternalMark.transform.position;
                markPos.y = this.wpoint.y;
                this.InternalMark.transform.position = markPos;
            }
            else
            {
                Vector3 markPos = this.InternalMark.transform.position;
                markPos.y = -100f;
                this.InternalMark.transform.position = markPos;
            }
        }
    }
}
