/*
 * Draws the level editor's side-panel scroll areas with Unity's immediate-mode GUI: editable lists
 * of tween points and hint points, a list of internal object names, and one-row pickers for
 * action, music and ambiance. Because these methods use GUI.Button and GUI.TextField, they must
 * run inside Unity's GUI pass. Each one places its scroll view at the current vertical offset
 * GUIwindowI and then advances GUIwindowI, so areas called one after another stack downward. Point
 * edits rebuild parallel arrays (coordinate strings, checkpoint flags, marker GameObjects), keep
 * them the same length, and then call OBJECTApply.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class LevelEditorScript : MonoBehaviour
{
    /// <summary>
    /// Shares scrollViewVector with HintScrollArea, so both areas use the same scroll position.
    /// </summary>
    public virtual void TweenScrollArea(){
        int i;


        // The content height reserves 55 px for the header (buttons 0–30, label row 30–50) plus 25
        // px per tween row. For example, 3 tweens give 130 px.
        scrollViewVector = GUI.BeginScrollView(new Rect(5, GUIwindowI, Screen.width*0.25f-10, GUIscrollHeight), scrollViewVector, new Rect(0, 0, Screen.width * 0.25f-30, GUItweenX.Length * 25 + 55));
        
        if(GUI.Button(new Rect(0, 0, (Screen.width * 0.25f-30)*0.5f, 30), "Add Tween")) {
            
            // Built-in arrays have a fixed length, so the current contents are copied into
            // growable Arrays, extended, and converted back.
            var TWEENX = new Array();
            var TWEENY = new Array();        
            var TWEENCP = new Array();
            var TWEENPREFABS = new Array();
            // This loop leaves i equal to the old tween count, and i is later used as the new
            // marker's index.
            for (i = 0; i < GUItweenX.Length; ++i) {
                TWEENX.Push(GUItweenX[i]);
                TWEENY.Push(GUItweenY[i]);  
                TWEENCP.Push(GUItweenCP[i]);
                TWEENPREFABS.Push(TweenPREFABS[i]);
            }


            // For the first point, it starts at GUIposX/GUIposY and steps right by 0.5 while any
            // collider overlaps a 0.5-radius sphere there. The search stops once x reaches 6, even
            // if that spot is still blocked. For example, if x = 2 and 2.5 are occupied, the point
            // is placed at 3.
            if(GUItweenX.Length == 0){
                var StartX = UnityBuiltins.parseFloat(GUIposX);
                while(Physics.CheckSphere(new Vector3(StartX, UnityBuiltins.parseFloat(GUIposY), 0.0f), 0.5f) && StartX < 6){
                    StartX += 0.5f;
                }
                TWEENX.Push("" + StartX);
                TWEENY.Push(GUIposY);
            }else{
                // A later point sits 0.5 above the last one, and its x starts 0.5 right of the
                // last x, then steps the same way. For example, last (1,2) gives y "2.5" and a
                // search starting at x 1.5.
                TWEENY.Push("" +(UnityBuiltins.parseFloat(GUItweenY[GUItweenY.Length - 1])+0.5f));
                var StartX = UnityBuiltins.parseFloat(GUItweenX[GUItweenX.Length - 1])+0.5f;
                while(Physics.CheckSphere(new Vector3(StartX, UnityBuiltins.parseFloat(GUItweenY[GUItweenY.Length - 1])+0.5f, 0.0f), 0.5f) && StartX < 6){
                    StartX += 0.5f;
                }
                TWEENX.Push("" + StartX);
            }
            
            // New points always start with the checkpoint flag cleared.
            TWEENCP.Push(false);
            GameObject newOBJ;
            float markerZ = -1000;
            if (editorbridge.m_staticDecode)
                markerZ = 0;
            // The marker spawns at the coordinates just pushed, as a child of this editor, and is
            // tagged with index i. That index is the old count, so it matches the marker's slot in
            // TweenPREFABS.
            newOBJ = Instantiate(TweenPREFAB, new Vector3(UnityBuiltins.parseFloat(TWEENX[TWEENX.length-1] as string), UnityBuiltins.parseFloat(TWEENY[TWEENY.length-1]  as string), markerZ), Quaternion.identity) as GameObject;
            newOBJ.transform.parent = transform;
            newOBJ.name = "TweenPREFAB";
            (newOBJ.GetComponent("EditorButton") as EditorButton).usefull_num = i;
            TWEENPREFABS.Push(newOBJ);
            // All four arrays are reassigned together so they stay index-aligned before
            // OBJECTApply reads them.
            GUItweenX = (string[]) TWEENX.ToBuiltin(typeof(string));
            GUItweenY = (string[]) TWEENY.ToBuiltin(typeof(string));
            GUItweenCP = (bool[]) TWEENCP.ToBuiltin(typeof(bool));
            TweenPREFABS = (GameObject[]) TWEENPREFABS.ToBuiltin(typeof(GameObject));
            OBJECTApply();

        }
        // Removes only the last tween. With no tweens the copy loop does not run and the arrays
        // stay empty.
        if(GUI.Button(new Rect((Screen.width * 0.25f-30)*0.5f, 0, (Screen.width * 0.25f-30)*0.5f, 30), "Del Tween")) {
            var TWEENX = new Array();
            var TWEENY = new Array();        
            var TWEENCP = new Array();
            var TWEENPREFABS = new Array();
            for (i = 0; i < GUItweenX.Length - 1; ++i) {
                TWEENX.Push(GUItweenX[i]);
                TWEENY.Push(GUItweenY[i]);  
                TWEENCP.Push(GUItweenCP[i]);
                TWEENPREFABS.Push(TweenPREFABS[i]);
            }
            // The marker is destroyed only when a point existed, so an empty list does not index
            // TweenPREFABS.
            if(GUItweenX.Length > 0) Destroy(TweenPREFABS[GUItweenX.Length-1]);
            GUItweenX = (string[]) TWEENX.ToBuiltin(typeof(string));
            GUItweenY = (string[]) TWEENY.ToBuiltin(typeof(string));
            GUItweenCP = (bool[]) TWEENCP.ToBuiltin(typeof(bool));
            TweenPREFABS = (GameObject[]) TWEENPREFABS.ToBuiltin(typeof(GameObject));
            OBJECTApply();

        }
        // The header row splits the width 40/20/20/20% between the label and the three text
        // fields.
        GUI.Label(new Rect(0, 30, (Screen.width * 0.25f-30)*0.4f, 20), "vel,start,delay");
        GUItweenvel = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.4f), 30, (Screen.width * 0.25f-30)*0.2f, 20), GUItweenvel);
        GUItweenstart = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.6f), 30, (Screen.width * 0.25f-30)*0.2f, 20), GUItweenstart);
        GUIdelay = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.8f), 30, (Screen.width * 0.25f-30)*0.2f, 20), GUIdelay);
        // Row i sits at y = i*25+55. Text and toggle edits are written straight back into the
        // arrays on every GUI pass.
        for (i = 0; i < GUItweenX.Length; ++i) {       
            GUI.Label(new Rect(0, (i) * 25+55, (Screen.width * 0.25f-30)*0.25f, 20), "X,Y,CP");

            GUItweenX[i] = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.25f), (i) * 25+55, (Screen.width * 0.25f-30)*0.25f, 20), GUItweenX[i]);
            GUItweenY[i] = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.5f), (i) * 25+55, (Screen.width * 0.25f-30)*0.25f, 20), GUItweenY[i]);
            GUItweenCP[i] = GUI.Toggle(new Rect((Screen.width * 0.25f-30)*0.75f, (i) * 25+55, (Screen.width * 0.25f-30)*0.25f, 20), GUItweenCP[i], "");
        }
        GUI.EndScrollView();

        // Advances by the fixed viewport height, not by the content height.
        GUIwindowI = (int) (GUIwindowI + GUIscrollHeight);
    }

    
    /// <summary>
    /// Hints have no checkpoint flag, but can be added or removed at either end. The content height
    /// adds 65: rows start at 35, and the "Add Last" pair sits 30 px below the last row. For
    /// example, 2 hints give 115 px.
    /// </summary>
    public virtual void HintScrollArea(){
        int i;
        scrollViewVector = GUI.BeginScrollView(new Rect(5, GUIwindowI, Screen.width*0.25f-10, GUIscrollHeight), scrollViewVector, new Rect(0, 0, Screen.width * 0.25f-30, GUIhintX.Length * 25 + 65));
        if(GUI.Button(new Rect(0, 0, (Screen.width * 0.25f-30)*0.5f, 30), "Add First")) {
            
            var HINTX = new Array();
            var HINTY = new Array();        
            var HINTPREFABS = new Array();
            // The new (0,0) hint is pushed before the copied ones, so it lands at index 0.
            HINTX.Push("0");
            HINTY.Push("0");
            float markerZ = -1000;
            if (editorbridge.m_staticDecode)
                markerZ = 0;
            GameObject newOBJ;
            // The prepended marker gets index 0, and the loop below shifts every existing marker's
            // usefull_num up by one so each index still matches its slot.
            newOBJ = Instantiate(HintPREFAB, new Vector3(0, 0, markerZ), Quaternion.identity) as GameObject;
            newOBJ.transform.parent = transform;
            newOBJ.name = "HintPREFAB";
            (newOBJ.GetComponent("EditorButton") as EditorButton).usefull_num = 0;
            HINTPREFABS.Push(newOBJ);
            for (i = 0; i < GUIhintX.Length; ++i) {
                HINTX.Push(GUIhintX[i]);
                HINTY.Push(GUIhintY[i]);  
                (HintPREFABS[i].GetComponent("EditorButton") as EditorButton).usefull_num = i+1;
                HINTPREFABS.Push(HintPREFABS[i]);
            }

            GUIhintX = (string[]) HINTX.ToBuiltin(typeof(string));
            GUIhintY = (string[]) HINTY.ToBuiltin(typeof(string));
            HintPREFABS = (GameObject[]) HINTPREFABS.ToBuiltin(typeof(GameObject));
            OBJECTApply();

        }
        if(GUI.Button(new Rect((Screen.width * 0.25f-30)*0.5f, 0, (Screen.width * 0.25f-30)*0.5f, 30), "Del First")) {
            var HINTX = new Array();
            var HINTY = new Array();        
            var HINTPREFABS = new Array();

            // Destroys marker 0, then renumbers the rest down by one. An empty list leaves
            // everything unchanged.
            if(GUIhintX.Length > 0) Destroy(HintPREFABS[0]);
            for (i = 1; i < GUIhintX.Length; ++i) {
                HINTX.Push(GUIhintX[i]);
                HINTY.Push(GUIhintY[i]);  
                (HintPREFABS[i].GetComponent("EditorButton") as EditorButton).usefull_num = i-1;
                HINTPREFABS.Push(HintPREFABS[i]);
            }
            GUIhintX = (string[]) HINTX.ToBuiltin(typeof(string));
            GUIhintY = (string[]) HINTY.ToBuiltin(typeof(string));
            HintPREFABS = (GameObject[]) HINTPREFABS.ToBuiltin(typeof(GameObject));
            OBJECTApply();

        }

        // Rows are drawn between the two button pairs, so the "Add Last"/"Del Last" buttons follow
        // the list.
        for (i = 0; i < GUIhintX.Length; ++i) {        
            GUI.Label(new Rect(0, (i) * 25+35, (Screen.width * 0.25f-30)*0.25f, 20), "X,Y");

            GUIhintX[i] = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.25f), (i) * 25+35, (Screen.width * 0.25f-30)*0.25f, 20), GUIhintX[i]);
            GUIhintY[i] = GUI.TextField(new Rect(((Screen.width * 0.25f-30)*0.5f), (i) * 25+35, (Screen.width * 0.25f-30)*0.25f, 20), GUIhintY[i]);
        }
        // The button's y uses the current count, so it moves down as hints are added.
        if(GUI.Button(new Rect(0, GUIhintX.Length * 25+35, (Screen.width * 0.25f-30)*0.5f, 30), "Add Last")) {
            
            var HINTX = new Array();
            var HINTY = new Array();        
            var HINTPREFABS = new Array();
            for (i = 0; i < GUIhintX.Length; ++i) {
                HINTX.Push(GUIhintX[i]);
                HINTY.Push(GUIhintY[i]);  
                HINTPREFABS.Push(HintPREFABS[i]);
            }
            HINTX.Push("0");
            HINTY.Push("0");
            float markerZ = -1000;
            if (editorbridge.m_staticDecode)
                markerZ = 0;
            GameObject newOBJ;
            // After the copy loop, i equals the old count, which is the new marker's index at the
            // end of the list.
            newOBJ = Instantiate(HintPREFAB, new Vector3(0, 0, markerZ), Quaternion.identity) as GameObject;
            newOBJ.transform.parent = transform;
            newOBJ.name = "HintPREFAB";
            (newOBJ.GetComponent("EditorButton") as EditorButton).usefull_num = i;
            HINTPREFABS.Push(newOBJ);
            GUIhintX = (string[]) HINTX.ToBuiltin(typeof(string));
            GUIhintY = (string[]) HINTY.ToBuiltin(typeof(string));
            HintPREFABS = (GameObject[]) HINTPREFABS.ToBuiltin(typeof(GameObject));
            OBJECTApply();

        }
        // Removes only the last hint. Existing markers keep their indices because none move.
        if(GUI.Button(new Rect((Screen.width * 0.25f-30)*0.5f, GUIhintX.Length * 25+35, (Screen.width * 0.25f-30)*0.5f, 30), "Del Last")) {
            var HINTX = new Array();
            var HINTY = new Array();        
            var HINTPREFABS = new Array();
            for (i = 0; i < GUIhintX.Length - 1; ++i) {
                HINTX.Push(GUIhintX[i]);
                HINTY.Push(GUIhintY[i]);  
                HINTPREFABS.Push(HintPREFABS[i]);
            }

            if(GUIhintX.Length > 0) Destroy(HintPREFABS[GUIhintX.Length-1]);
            GUIhintX = (string[]) HINTX.ToBuiltin(typeof(string));
            GUIhintY = (string[]) HINTY.ToBuiltin(typeof(string));
            HintPREFABS = (GameObject[]) HINTPREFABS.ToBuiltin(typeof(GameObject));
            OBJECTApply();

        }
        GUI.EndScrollView();

        // Like the tween area, this advances by the viewport height.
        GUIwindowI = (int) (GUIwindowI + GUIscrollHeight);
    }
    /// <summary>
    /// Uses its own scrollViewVector2 and 35-px rows, one button per internal name.
    /// </summary>
    public virtual void InternalScrollArea(){
        int i;
        scrollViewVector2 = GUI.BeginScrollView(new Rect(5, GUIwindowI, Screen.width*0.25f-10, GUIscrollHeight), scrollViewVector2, new Rect(0, 0, Screen.width * 0.25f-30, GUIinternalNames.Length * 35 + 35));
        var addInternalText = "Add Internal";
        // The first button label reflects whether adding mode is on.
        if (is_adding_internal == 1){
            addInternalText = "Don't Add";
        }
        if(GUI.Button(new Rect(0, 0, Screen.width * 0.25f-30, 30), addInternalText)) {
            // Entering adding mode also sets ObjGroupsInt to 1 and records the current
            // GUIwindowName in GUIinternalWindowName. Leaving it only clears the flag.
            if (is_adding_internal == 1){
                is_adding_internal = 0;
            }else{
                is_adding_internal = 1;
                ObjGroupsInt = 1;
                GUIinternalWindowName = GUIwindowName;
            }
        }
        for (i = 0; i < GUIinternalNames.Length; ++i) {         
            // After SelectObjectWindow runs for the clicked name, is_xml_win is set to 0.
            if(GUI.Button(new Rect(0, (i) * 35+35, Screen.width * 0.25f-30, 30), "" + GUIinternalNames[i])) {
                SelectObjectWindow(GUIinternalNames[i]);
                is_xml_win = 0;
            }
        }
        GUI.EndScrollView();

        GUIwindowI = (int) (GUIwindowI + GUIscrollHeight);
    }
    public virtual void ActionScrollArea(){
        int i;
        // The viewport is a fixed 35 px, one button tall, while the content is 35 px per action,
        // so the other choices are reached by scrolling.
        scrollViewVector3 = GUI.BeginScrollView(new Rect(5, GUIwindowI, Screen.width*0.25f-10, 35), scrollViewVector3, new Rect(0, 0, Screen.width * 0.25f-30, actionList.Length * 35));
        for (i = 0; i < actionList.Length; ++i) {         
            if(GUI.Button(new Rect(0, (i) * 35, Screen.width * 0.25f-30, 30), "" + actionList[i])) {
                GUIaction = actionList[i];
                // Choosing "knot" resets GUIknotdist to "0" before OBJECTApply reads the new
                // action.
                if(actionList[i] == "knot") GUIknotdist = "0";
                OBJECTApply();
                
            }
        }
        GUI.EndScrollView();

        // Advances by the fixed 35-px viewport rather than GUIscrollHeight.
        GUIwindowI += 35;
    }


    public virtual void MusicScrollArea(){
        int i;
        // Same one-row picker layout as the action list. The chosen name is stored in GUImusic and
        // applied immediately.
        scrollViewVector4 = GUI.BeginScrollView(new Rect(5, GUIwindowI, Screen.width*0.25f-10, 35), scrollViewVector4, new Rect(0, 0, Screen.width * 0.25f-30, musicList.Length * 35));
        for (i = 0; i < musicList.Length; ++i) {         
            if(GUI.Button(new Rect(0, (i) * 35, Screen.width * 0.25f-30, 30), "" + musicList[i])) {
                GUImusic = musicList[i];
                OBJECTApply();
                
            }
        }
        GUI.EndScrollView();

        GUIwindowI += 35;
    }
    
    /// <summary>
    /// Same one-row picker layout. The clicked entry becomes GUIambiance, then OBJECTApply runs.
    /// </summary>
    public virtual void AmbianceScrollArea(){
        int i;
        scrollViewVector5 = GUI.BeginScrollView(new Rect(5, GUIwindowI, Screen.width*0.25f-10, 35), scrollViewVector5, new Rect(0, 0, Screen.width * 0.25f-30, ambianceList.Length * 35));
        for (i = 0; i < ambianceList.Length; ++i) {         
            if(GUI.Button(new Rect(0, (i) * 35, Screen.width * 0.25f-30, 30), "" + ambianceList[i])) {
                GUIambiance = ambianceList[i];
                OBJECTApply();
                
            }
        }
        GUI.EndScrollView();

        GUIwindowI += 35;
    }
}
