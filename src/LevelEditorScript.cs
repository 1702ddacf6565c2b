/*
 * Runs the level editor's on-screen controls, with the level held as XML text in
 * editorbridge.m_text; edits either rewrite that text through an XmlDocument or are typed into it
 * directly, and editorbridge.applyButton rebuilds the scene from it. Start loads the template
 * level and shows only the first item group. OnGUI runs every GUI event and draws the XML window,
 * the Play, Apply, New, Save, Load and Undo buttons, the group toolbar and the object edit window.
 * Palette groups are shown by moving them to y -0.32 and hidden by moving them to y -10.32.
 * prev_m_text keeps the text as it was before a template replaces it.
 */
using UnityEngine;

using System.Xml;
using System.IO;

using System;

[Serializable]
public partial class LevelEditorScript : MonoBehaviour {
	/***************BODIES VARIABLES**********************/
	
	public int Can_Move = 0;
	public float Min_Move_Size = 0.01f;
	
	public float KeysInterval = 0.5f;
	public float KeysTimer = 0;
	public string prev_m_text = string.Empty;
	string[] ObjTypeNames = new string[] { "Light", "Bird", "Pulley", "Cage", "Wheel1", "Wheel2", "Emitter", "Rope", "Cutter", "DoubleCutter", "InternalCutter", "Rock", "Cannon", "CannonBase", "Fireball", "EmittedFireball", "InternalFlashlight", "Bat", "Scenery", "RockDark", "Wheel1Dark", "Wheel2Dark", "CutterDark", "DoubleCutterDark", "InternalCutterDark", "PulleyDark", "BirdDark", "CageDark", "CannonDark", "CannonBaseDark", "Crystal", "RopeDark", "Hint", "PulleyNoCollider", "FuseKnot", "WheelFireballBucket", "WheelDoubleCutter" };
	/// <summary>
	/// Paired by index with ObjTypeDarks: each entry there is the entry here with "Dark" appended,
	/// in the same order, twelve in each.
	/// </summary>
	string[] ObjTypeWDarks = new string[] { "Bird", "Rock", "Wheel1", "Wheel2", "Cutter", "DoubleCutter", "InternalCutter", "Pulley", "Cage", "Cannon", "CannonBase", "Rope" };
	string[] ObjTypeDarks = new string[] { "BirdDark", "RockDark", "Wheel1Dark", "Wheel2Dark", "CutterDark", "DoubleCutterDark", "InternalCutterDark", "PulleyDark", "CageDark", "CannonDark", "CannonBaseDark", "RopeDark" };
	
	/***************GUI VARIABLES*************************/

	public string[] ObjLightNames = new string[] { "Light" };
	/// <summary>
	/// ObjGroupsInt indexes this array; OnGUI's switches map 0, 1 and 2 to Items1GROUPS,
	/// InternalsGROUPS and SceneryGROUPS.
	/// </summary>
	public string[] ObjGroupsNames = new string[] { "Basics", "Scenery", "Specials" };

	public int ObjLightInt = 0;
	public int ObjLightPREVInt = 0;
	
	public int ObjGroupsInt = 0;
	/// <summary>
	/// Every palette group; they are all parked at y -10.32 before one of them is raised to -0.32.
	/// </summary>
	public GameObject[] ObjGroupsGroups;
	public int ObjGroupsPREVInt = 0;

	public GameObject[] Items1GROUPS;
	public GameObject[] SceneryGROUPS;
	public GameObject[] InternalsGROUPS;
	
	/// <summary>
	/// Index of the group now shown within the active array; it wraps to 0 past the end and resets
	/// to 0 whenever the toolbar selection changes.
	/// </summary>
	public int ItemsGROUPNUM = 0;
	
	public GameObject HintPREFAB;
	public GameObject TweenPREFAB;
	public GameObject TweenPREFABCP;
	public GameObject[] TweenPREFABS;
	public int TweenPREFABSNUM = 0;
	public GameObject[] HintPREFABS;
	
	public CEditorBridge editorbridge;
	
	public int totalobjects = 0;
	
	public Camera Editor_Camera;
	
	public GameObject EditorMark;
	public GameObject InternalMark;
	
	string[] actionList = new string[] { "knot", "dest", "emit", "src" };
	string[] musicList = new string[] { "OpeningTheme", "JapanTheme", "SmoothTheme"  };
	string[] ambianceList = new string[] { "CaveAmbiance", "ForestAmbiance", "ForestNightAmbiance"  };
	
	public string Apply_text = "Apply";
	
	public GameObject LevelDragObject;
	public GameObject MenueDragObject;
	
	public int is_dragging = 0;
	public Camera mainCamera;
	public float old_menue_btn_pos_x, old_menue_btn_pos_y;
	public float mouse_distant_x, mouse_distant_y;
	public Vector3 wpoint;
	public float RealWposX = 0;
	public float RealWposY = 0;
	
	public string GUIposX = "0", GUIposY = "0", GUIposZ = "0", GUIscaleRadius = "0", GUIscaleSize = "0", GUIang = "0", GUIvel = "0", GUImass = "0", GUIdrag = "0", GUIgravity = "0", GUIintensity = "0", GUIcolor = "0", GUIangx = "0", GUIangy = "0", GUIevent = string.Empty, GUIangvel = "0", GUIsway = "0", GUIfriction = "0", GUIfollow = "0", GUIropedir = "0", GUIlen = "0", GUIminlen = "0", GUIaction = string.Empty, GUIknotdist = "0", GUIemitvel = "0", GUIminfreq = "0", GUImaxfreq = "0", GUIfirstminfreq = "0", GUIfirstmaxfreq = "0", GUIrandang = "0", GUIangstep = "0", GUIleft = "0", GUIright = "0", GUItop = "0", GUIbottom = "0", GUIxscale = "0", GUImusic = string.Empty, GUIscale = "1", GUIambiance = string.Empty, GUIropehigh = "25", GUIropelow = "20";
	public bool GUIdarklight = false, GUIdarklevel = false, GUIdarklevelconfirm = false;
	public string[] GUItweenX;
	public string[] GUItweenY;
	public bool[] GUItweenCP;
	public string GUItweenvel = "0.7", GUItweenstart = "0";
	public string[] GUIhintX;
	public string[] GUIhintY;
	public string GUIpopup = "0", GUIkey = string.Empty, GUIpopupx = "0", GUIpopupy = "0";
	public string GUIarrow = "0";
	public string GUIfusedir = string.Empty;
	public string GUItime = string.Empty;
	public string GUIdelay = "0";
	public bool GUIpulleynocollider = false;
	public string[] GUIinternalNames;
	public float GUIscrollHeight;
	public int GUIwindowI = 0;
	public string GUIwindowName = string.Empty;
	public string GUIwindowNameNew = string.Empty;
	public int GUIwindowType = -1;
	public string GUIwindowTypeName = string.Empty;
	public string GUIwindowTypeNameNew = string.Empty;
	public string GUIwindowParentName = string.Empty;
	public string GUIwindowParentNameNew = string.Empty;
	public int is_adding_internal = 0;
	public string GUIinternalWindowName = string.Empty;
	
	public Vector3 Min_Move = Vector3.zero;
	public Vector2 scrollViewVector = Vector2.zero;
	public Vector2 scrollViewVector2 = Vector2.zero;
	public Vector2 scrollViewVector3 = Vector2.zero;
	public Vector2 scrollViewVector4 = Vector2.zero;
	public Vector2 scrollViewVector5 = Vector2.zero;
	
	/// <summary>
	/// Only the starting value; OnGUI overwrites it each frame with what GUI.Window returns.
	/// </summary>
	public Rect EDITwindowRect = new Rect(Screen.width-200,0,200,400);
	
	public Rect XMLwindowRect = new Rect(20,20,500,500);
	
	public int is_xml_win = 0;
	
	public XmlWriterSettings wsettings = new XmlWriterSettings();
	
	public StringWriter strwrite;
	public XmlWriter writer;
	
	public float moveRate = 0.2f;
	private float nextMove;
	
	public virtual void  Start (){
		// Resources.Load gives null if Levels/Template is missing, which would fail on .text
		// below; Items1GROUPS also needs at least one element.
		TextAsset templateLevel = (TextAsset)Resources.Load("Levels/Template", typeof(TextAsset));
		
		editorbridge.m_text = templateLevel.text;
		prev_m_text = editorbridge.m_text;
		
		foreach (GameObject tobj in ObjGroupsGroups) {
			Vector3 tpos = tobj.transform.position;
			tpos.y = -10.32f;
			tobj.transform.position = tpos;
		}
		
		Vector3 firstpos = Items1GROUPS[0].transform.position;
		firstpos.y = -0.32f;
		Items1GROUPS[0].transform.position = firstpos;
		
	}
	
	
	public virtual void  OnGUI (){

		// Cleared on every mouse event here, before XMLWindowFunction can set it back to 1, so
		// after a frame it tells whether that mouse event fell inside the XML window.
		if(Event.current.type == EventType.MouseDown || Event.current.type == EventType.MouseUp || Event.current.type == EventType.MouseDrag) is_xml_win = 0;
		
		if(editorbridge.m_show) {
			
			// Keeps at least 250 of the 500 pixels on screen: with a 1024 wide screen x stays
			// between -250 and 774.
			if(!(XMLwindowRect.x >= -250)) XMLwindowRect.x = -250;
			if(!(XMLwindowRect.x <= Screen.width - 250)) XMLwindowRect.x = Screen.width - 250;
			if(!(XMLwindowRect.y >= 0)) XMLwindowRect.y = 0;
			if(!(XMLwindowRect.y <= Screen.height - 250)) XMLwindowRect.y = Screen.height-250;
			
			// The size is forced back to 500 by 500 each frame, so dragging changes only the
			// position.
			XMLwindowRect = GUI.Window(-1000, new Rect(XMLwindowRect.x, XMLwindowRect.y,500,500), this.XMLWindowFunction, "The XML");
			
		}
		
		
		// Buttons sit in the bottom-right quarter: on 1024 by 768 this one is at x 768 + 60 = 828,
		// y 576 + 25 = 601.
		if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f) + 60 ,Screen.height-(Screen.height*0.25f) + 25,60,25), "Play")) {
			this.EDITORPlay();
		}
		
		if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f) ,Screen.height-(Screen.height*0.25f) + 25,60,25), Apply_text)) {
			this.EDITORApply();
		}
		
		if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f) ,Screen.height-(Screen.height*0.25f) + 75,100,25), "New Scene")) {
			TextAsset templateLevel = (TextAsset)Resources.Load("Levels/Template", typeof(TextAsset));
			
			// The current text is kept before the template replaces it, then the open edit window
			// is closed and the scene rebuilt from the template.
			prev_m_text = editorbridge.m_text;
			editorbridge.m_text = templateLevel.text;
			editorbridge.m_staticDecode = true;
			
			CloseMenuWin();
			
			editorbridge.applyButton();
			
		}
		if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f) + 100 ,Screen.height-(Screen.height*0.25f) + 75,100,25), "Save Scene")) {
			
			// Newlines become a literal backslash-n and carriage returns are dropped, so the
			// page's SaveLevel function receives the level as one line.
			Application.ExternalCall("SaveLevel", editorbridge.m_text.Replace("\n", @"\n").Replace("\r", string.Empty));
			
		}
		
		if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f) + 100 ,Screen.height-(Screen.height*0.25f) + 100,100,25), "Load Scene")) {

			// Loading itself happens in the host page; this only asks the page to hide the player.
			Application.ExternalCall("HideUnityEmbed");

		}
		
		if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f) + 120 ,Screen.height-(Screen.height*0.25f) + 25,60,25), "Undo")) {
			this.EDITORUndo();
		}
		
		editorbridge.m_show = GUI.Toggle(new Rect(Screen.width-170,Screen.height-(Screen.height*0.25f),100,25), editorbridge.m_show, "Show XML");
		
		ObjGroupsInt = GUI.Toolbar(new Rect(10,Screen.height*0.75f,600,30), ObjGroupsInt, ObjGroupsNames);
		
		XmlNodeList nodeList = null;
		
		if(ObjGroupsNames[ObjGroupsInt] == "Lights") {
			ObjLightInt = GUI.Toolbar(new Rect(10,Screen.height*0.75f + 50,600,25), ObjLightInt, ObjLightNames);
			
			if(GUI.Button(new Rect(10,Screen.height*0.75f + 75,100,25), "Add Light")) {
				
				XmlDocument xmldoc = new XmlDocument();
				// With no resolver, parsing fetches no external DTDs or entities.
				xmldoc.XmlResolver = null;
				xmldoc.LoadXml(editorbridge.m_text);
				
				// Selects the root only if it is named Level, so the loop below appends one light
				// or none.
				nodeList = xmldoc.SelectNodes("/Level");
				
				string lname = SetObjName("Light", 1, xmldoc);
				
				foreach (XmlNode node in nodeList) {
					string lightXml = "<Obj name=\"" + lname + "\" type=\"Light\" intensity=\"1.8\" color=\"#ffdddd\" angx=\"54\" angy=\"-20\"/>";
					
					// The fragment is read through xmldoc.ReadNode so the new node belongs to
					// xmldoc; a node made by another document could not be appended here.
					XmlTextReader reader = new XmlTextReader(new StringReader(lightXml));  
	    			reader.MoveToContent();
					
					XmlNode newNode = xmldoc.ReadNode(reader);
					
					node.AppendChild(newNode);
				}
				
				// The text is saved and the scene applied before the window is opened, so the
				// window works on the scene that already holds the new light.
				SaveXMLDocString(xmldoc);
				editorbridge.applyButton();
				
				SelectObjectWindow(@lname);
				
				// Moves the light toolbar to the last entry of the current ObjLightNames.
				ObjLightInt = ObjLightNames.Length - 1;
				
			}
			
		} else {
			// Hides every group, then advances within the active array with wrap-around: with
			// three groups, index 2 becomes 3, which exceeds 2, so it returns to 0.
			if(GUI.Button(new Rect(Screen.width-(Screen.width*0.25f),(Screen.height - 25),60,25), "Next")) {
				
				foreach (GameObject tobj in ObjGroupsGroups) {
					Vector3 tpos = tobj.transform.position;
					tpos.y = -10.32f;
					tobj.transform.position = tpos;
				}
				Vector3 shownpos;
				switch(ObjGroupsInt) {
				case 0:
					ItemsGROUPNUM++;
					if(ItemsGROUPNUM > Items1GROUPS.Length - 1) ItemsGROUPNUM = 0;

					shownpos = Items1GROUPS[ItemsGROUPNUM].transform.position;
					shownpos.y = -0.32f;
					Items1GROUPS[ItemsGROUPNUM].transform.position = shownpos;
					break;
				case 1:
					ItemsGROUPNUM++;
					if(ItemsGROUPNUM > InternalsGROUPS.Length - 1) ItemsGROUPNUM = 0;
					
					shownpos = InternalsGROUPS[ItemsGROUPNUM].transform.position;
					shownpos.y = -0.32f;
					InternalsGROUPS[ItemsGROUPNUM].transform.position = shownpos;
					
					break;
				case 2:
					ItemsGROUPNUM++;
					if(ItemsGROUPNUM > SceneryGROUPS.Length - 1) ItemsGROUPNUM = 0;
					
					shownpos = SceneryGROUPS[ItemsGROUPNUM].transform.position;
					shownpos.y = -0.32f;
					SceneryGROUPS[ItemsGROUPNUM].transform.position = shownpos;
					break;
				}
				
			}
		}
		
		// The edit window is drawn only while GUIwindowType is not -1, uses that value as its
		// window id and fills the top three quarters of the right quarter of the screen.
		if(GUIwindowType != -1) EDITwindowRect = GUI.Window(GUIwindowType, new Rect(Screen.width-(Screen.width*0.25f), 0, Screen.width*0.25f, Screen.height*0.75f), this.EDITWindowFunction, @GUIwindowName);
		
		// On a toolbar change the group index restarts at 0 and the first group of the new array
		// is shown, so each array must be non-empty.
		if(ObjGroupsInt != ObjGroupsPREVInt)  {
			ObjGroupsPREVInt = ObjGroupsInt;
			
			ItemsGROUPNUM = 0;
			
			foreach (GameObject tobj in ObjGroupsGroups) {
				Vector3 tpos = tobj.transform.position;
				tpos.y = -10.32f;
				tobj.transform.position = tpos;
			}
			Vector3 grouppos;
			switch(ObjGroupsInt) {
			case 0:
				grouppos = Items1GROUPS[ItemsGROUPNUM].transform.position;
				grouppos.y = -0.32f;
				Items1GROUPS[ItemsGROUPNUM].transform.position = grouppos;
				break;
			case 1:
				grouppos = InternalsGROUPS[ItemsGROUPNUM].transform.position;
				grouppos.y = -0.32f;
				InternalsGROUPS[ItemsGROUPNUM].transform.position = grouppos;
				
				break;
			case 2:
				grouppos = SceneryGROUPS[ItemsGROUPNUM].transform.position;
				grouppos.y = -0.32f;
				SceneryGROUPS[ItemsGROUPNUM].transform.position = grouppos;
				break;
			}
			
			
			if(ObjGroupsNames[ObjGroupsInt] == "Lights") {
				
				XmlDocument xmldoc2 = new XmlDocument();
				xmldoc2.XmlResolver = null;
				xmldoc2.LoadXml(editorbridge.m_text);
				
				GUIwindowType = 0;
				nodeList = xmldoc2.SelectNodes("//Obj[@type='Light']");
				
				// Names are gathered in a growable UnityScript array, then converted to a plain
				// string[] for the toolbar.
				UnityScript.Lang.Array lightNames = new UnityScript.Lang.Array();
				
				foreach (XmlElement node in nodeList) {
					lightNames.Push(node.GetAttribute("name"));
				}
					
				ObjLightNames = lightNames.ToBuiltin(typeof(string)) as string[];
								
				// A non-empty list with ObjLightInt in range opens the first light; if ObjLightInt
				// is out of range the open window is closed first and the first light opened if
				// any exists. An empty list leaves no light selected.
				if(ObjLightNames.Length - 1 >= ObjLightInt && ObjLightNames.Length - 1 > -1) {
					ObjLightInt = 0;
					SelectObjectWindow(ObjLightNames[ObjLightInt]);
				} else {
					CloseMenuWin();
				
					if(ObjLightNames.Length - 1 > -1) {
						ObjLightInt = 0;
						SelectObjectWindow(ObjLightNames[ObjLightInt]);
					}
				}
			} else if(ObjGroupsNames[ObjGroupsInt] == "Scenery") {
				SelectSceneryWindow(string.Empty);
			}
			
		}


		if(GUI.changed) {
			
			if(ObjGroupsNames[ObjGroupsInt] == "Lights") {
				// Only a real change of the light toolbar opens a window, tracked through
				// ObjLightPREVInt.
				if(ObjLightInt != ObjLightPREVInt) {
					ObjLightPREVInt = ObjLightInt;
				
					SelectObjectWindow(ObjLightNames[ObjLightInt]);
				}
			}
			
		}
		
		
		// A left click that no control has claimed clears keyboard focus, so a text field stops
		// taking keys.
		if(Input.GetMouseButtonDown(0) && GUIUtility.hotControl == 0) {
			GUIUtility.keyboardControl = 0;
		}
		
	}
	
	/// <summary>
	/// Draws one label and text-field row at the running height GUIwindowI and moves it down 25,
	/// ignoring the passed y. With width 200 and labelwidth 0.4 the label takes 80 pixels and the
	/// field the remaining 120 from x + 80.
	/// </summary>
	public virtual string LabelText ( Rect screenRect,   float labelwidth,   string tstringValue,    string labelText ){
		
		screenRect.y = GUIwindowI;
		
		GUI.Label(new Rect(screenRect.x,screenRect.y,screenRect.width*labelwidth,screenRect.height) , labelText);
		screenRect.x = screenRect.x + (screenRect.width*labelwidth);
		screenRect.width = screenRect.width * (1 - labelwidth);
		
		tstringValue = GUI.TextField(screenRect, tstringValue);
		
		GUIwindowI = GUIwindowI + 25;
		
		return tstringValue;
	}
	
	/// <summary>
	/// Typing changes editorbridge.m_text at once, but the scene is rebuilt only by Apply, after
	/// closing the edit window and running checknames.
	/// </summary>
	public virtual void XMLWindowFunction ( int windowID  ){
		
		
		if(Event.current.type == EventType.MouseDown || Event.current.type == EventType.MouseUp || Event.current.type == EventType.MouseDrag) is_xml_win = 1;
		
		if(GUI.Button(new Rect(0,20,XMLwindowRect.width,20), "Apply")) {
			CloseMenuWin();
			checknames();
			editorbridge.applyButton();
		}
		
		editorbridge.m_text = GUI.TextArea(new Rect(0,40,XMLwindowRect.width, XMLwindowRect.height - 40), editorbridge.m_text);
		// Called last so the button and text area above receive clicks before the rest of the
		// window serves as the drag handle.
		GUI.DragWindow();
	}
	
}
