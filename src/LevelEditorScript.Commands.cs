using UnityEngine;
using System.Xml; 
using System.IO; 

public partial class LevelEditorScript : MonoBehaviour {

public virtual void SaveXMLDocString(XmlDocument doc) {


	XmlNodeList objectPath = doc.SelectNodes("//Obj");  // New flattened structure queryroot
	int objCount = 0;
	foreach(object objNode in objectPath) {
		objCount +=1; 
	}
	totalobjects = objCount;
	// Iterate through XML database and generate unique ids for name/state
		objectPath = doc.SelectNodes("//Obj");
		foreach(object o in objectPath) {	// Iterate through each obj node
				
			// GetAttribute returns an empty string for a missing attribute, so this catches both
			// absent and empty names.
			if ((o as XmlElement).GetAttribute("name") == string.Empty) {		// if no name or state
				(o as XmlElement).SetAttribute("name",SetObjName((o as XmlElement).GetAttribute("type")
				                                                 ,1,doc));
			}
		
		
			// Determine if new level has darklevel boolen check to transform elements into darker states
			if (GUIdarklevelconfirm ==  true) {
				// ObjTypeWDarks and ObjTypeDarks are parallel arrays: index i pairs a normal type
				// with its dark type. The loop uses ObjTypeWDarks.Length, so ObjTypeDarks must be
				// at least as long.
				for (int i=0; i<ObjTypeWDarks.Length; ++i) {	// For each Match
					if ((o as XmlElement).GetAttribute("type") == ObjTypeWDarks[i]) {
						// Existing normal object found, convert to darklevel object
						(o as XmlElement).SetAttribute("type",ObjTypeDarks[i]);
					}
				}
			} else {
				for (int i=0; i<ObjTypeWDarks.Length; ++i) {	// For each Match
				
					if ((o as XmlElement).GetAttribute("type") == ObjTypeDarks[i]) {
						// Existing darklevel obj found, convert to normal object
						(o as XmlElement).SetAttribute("type",ObjTypeWDarks[i]);
					}
				}		
			}
		}
				
				
	strwrite=new StringWriter();
	writer = XmlWriter.Create(strwrite, wsettings);
	
	doc.Save(writer);  
		
	// Keep the text from before this save so EDITORUndo can restore it. Only one step back is
	// kept.
	prev_m_text	= editorbridge.m_text;
	editorbridge.m_text = strwrite.ToString();  
	

	
	


	// Rebuild the light name list after saving, so it includes names just assigned above.
	XmlNodeList LightNodes = doc.SelectNodes("//Obj[@type='Light']");

	UnityScript.Lang.Array lightNames=new UnityScript.Lang.Array();	// Temp Array of Children Names for Light Switch Lists
	foreach(object node in LightNodes) {
		lightNames.Push((node as XmlElement).GetAttribute("name"));
	}			
	ObjLightNames = (string[])(lightNames.ToBuiltin(typeof(string)));	// return array	


	is_adding_internal = 0;
}





public virtual string SetObjName(string objname,int num,XmlDocument doc) {


	// Builds objname followed by num and checks whether an Obj already has that name. If it does,
	// it recurses with num + 1, so "Crate" starting at 1 becomes "Crate1", or "Crate2" when
	// "Crate1" is taken. The first unused suffix wins.
	XmlNodeList objnodes = doc.SelectNodes("//Obj[@name='"+objname+num+"']");   // New flattened structure queryroot
	int matchfound = 0;
	foreach (object objnode in objnodes) { 
		matchfound = 1;
	}
		
	if (matchfound == 0 ) {
		return objname + num;
	} else {
		return SetObjName(objname,num + 1,doc);
	}
}


public virtual void CheckTotalObj() {
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(editorbridge.m_text);  	// get current xml state from variable
		
		// Flatten XML data for search
   	XmlNodeList objectPath = doc.SelectNodes("//Obj");  // New flattened structure queryroot
	int i = 0;
	foreach(object o in objectPath) {
		i +=1; 
	}
	totalobjects = i;
}

public virtual void LoadLevelFromWeb(string str) {
	XmlDocument doc = new XmlDocument();
	doc.LoadXml(str);  
		// Treat the level as dark unless it contains at least one Bird object.
		GUIdarklevel = true;
	
		
		// Flatten XML data for search
   	XmlNodeList objectPath = doc.SelectNodes("//Obj[@type='Bird']");  // New flattened structure queryroot
	foreach(object o in objectPath) {
			GUIdarklevel = false;
	}
		GUIdarklevelconfirm = GUIdarklevel;
		
	editorbridge.m_text = str;
	checknames();
	CloseMenuWin();				// Close the current menu
	editorbridge.applyButton();
}

public virtual void EDITORUndo() {
	editorbridge.m_text = prev_m_text;

	editorbridge.m_staticDecode = true;
	CloseMenuWin();				// Close the current menu
	editorbridge.applyButton();
}


public virtual void EDITORPlay() {
	// Play decodes with m_staticDecode false, while Apply and Undo set it true.
	editorbridge.m_staticDecode = false;
	Apply_text = "Stop";
	OBJECTApply();
}	

public virtual void EDITORApply() {
	editorbridge.m_staticDecode = true;
	Apply_text = "Apply";
		OBJECTApply();
}

public virtual void EDITORDuplicate() {

	// -1 is the closed state set by CloseMenuWin.
	if (GUIwindowType != -1 && GUIwindowType != 0 && GUIwindowType != 18 ) {		// If a non special, non global, pose or text token is selected

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(editorbridge.m_text);
			
		   	XmlNode node = doc.SelectSingleNode("//Obj[@name='"+GUIwindowName+"']");		// Get the selected XML node based on selected name
		   	XmlNode addnode = node.CloneNode(true);      							// Clone the common node w all descendants
			(addnode as XmlElement).SetAttribute("name",string.Empty);						// reset parent object name
		   	XmlNodeList children = null;
			children = addnode.SelectNodes("//Obj");
			foreach (object child in children)				// for each node in new flattened structure
			{
		   		(child as XmlElement).SetAttribute("name",string.Empty);				// reset name
			}
					
			node.ParentNode.AppendChild(addnode);					// add the duplicated node to the doc as one of its siblings						
	
			
			////////////Save to variables
			SaveXMLDocString(doc);	// Read back to the backing Variable
			editorbridge.applyButton();
	}
}


 public virtual void CloseMenuWin() {
	GUIwindowType = -1;	// Return window type to Default 
	for (int i=0;i<TweenPREFABS.Length;i++) {
		Destroy (TweenPREFABS[i]);	
	}
 }
}
