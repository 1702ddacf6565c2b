/*
 * Applies the values of the editor's object property panel to the level XML text and to the
 * matching scene object. OBJECTApply parses editorbridge.m_text into a working XmlDocument. For
 * object panels it first renames, retypes and reparents the matching Obj element, then writes the
 * attributes chosen by GUIwindowType and rebuilds Path and Tween children along with their marker
 * objects. The edited document is handed to SaveXMLDocString before the scene object is reparented
 * and moved from the same GUI fields. editorbridge.applyButton is called last. All input comes
 * from the GUI* fields, and marker objects are kept in HintPREFABS and TweenPREFABS by checkpoint
 * index.
 */
using System.Runtime.CompilerServices;

using Boo.Lang.Runtime;

using System.Xml;

using UnityScript.Lang;

using UnityEngine;

using System;

using System.IO;


public partial class LevelEditorScript : MonoBehaviour
{
	/// <summary>
	/// Every XML edit below goes to an in-memory copy of the level text, and it reaches the stored
	/// text only through SaveXMLDocString near the end. The name, type and parent changes run
	/// before the attribute switch, because every later query looks the object up by the possibly
	/// renamed GUIwindowName.
	/// </summary>
	public virtual void OBJECTApply() 
	{
	checknames();
	var XmlDoc = new XmlDocument();
	// With no resolver, LoadXml does not fetch external DTDs or entities referenced by the level
	// text.
	XmlDoc.XmlResolver = null;
	// One list variable is reused for every query in the method; each block reassigns it before
	// use.
	var XMLNodeL = default(XmlNodeList);
	// If m_text is not well-formed XML, LoadXml throws and nothing below runs: no save, no scene
	// update and no applyButton call.
	XmlDoc.LoadXml(editorbridge.m_text);
	// Panel types -1, 0 and 18 skip renaming, retyping and reparenting; every other type goes
	// through all three checks, each of which runs only when the edited field differs from the
	// stored one.
	if((GUIwindowType  !=  -1) && (GUIwindowType  !=  0) && (GUIwindowType  !=  18))
	{
		if(GUIwindowName  !=  GUIwindowNameNew)
		{
			// The entered name is passed through SetObjName before use, and its result is written
			// back to the field, so the field shows the name that actually ends up in the XML.
			GUIwindowNameNew = SetObjName(GUIwindowNameNew,1,XmlDoc);
			// Every Obj carrying the old name is renamed, not just the first.
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				xmlelem.SetAttribute("name",GUIwindowNameNew);
			}
			// The stored name is updated at once so the type, parent and attribute queries below
			// find the renamed element.
			GUIwindowName = GUIwindowNameNew;
		}
		if(GUIwindowTypeName  !=  GUIwindowTypeNameNew)
		{
			// This query already uses the new name when a rename happened in the same call.
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				xmlelem.SetAttribute("type",GUIwindowTypeNameNew);
			}
			GUIwindowTypeName = GUIwindowTypeNameNew;
			// SelectGUIwindowType is called only after the stored type name changes, with the new
			// type name.
			SelectGUIwindowType(GUIwindowTypeName);
		}
		if(GUIwindowParentName  !=  GUIwindowParentNameNew)
		{
			// Only the first Obj with this name is moved.
			var node = XmlDoc.SelectSingleNode("//Obj[@name='" + GUIwindowName + "']");
			var n_node = default(XmlNode);
			// An empty parent field means the object moves back under the root Level element.
			if(GUIwindowParentNameNew == string.Empty)
			{
				n_node = XmlDoc.SelectSingleNode("//Level");
			}
			else
			{
				n_node = XmlDoc.SelectSingleNode("//Obj[@name='" + GUIwindowParentNameNew + "']");
			}
			// An object cannot be its own parent, nor the child of one of its own children. If the
			// target parent is not found, the panel falls back to the previous parent so the field
			// and the XML stay the same.
			if((n_node  !=  null)  &&  (GUIwindowName  !=  GUIwindowParentNameNew)  &&  (n_node.SelectSingleNode("ancestor::Obj[@name='" + GUIwindowName + "']")  ==  null))
			{
				// AppendChild on a node that is already in the tree takes it out of its old parent
				// and appends it as the last child of the new one, so its whole subtree moves with
				// it.
				n_node.AppendChild(node);
				GUIwindowParentName = GUIwindowParentNameNew;
			}
			else
			{
				// The rejected entry is replaced by the last accepted parent name.
				GUIwindowParentNameNew = GUIwindowParentName;
			}
		}
	}
	if(GUIwindowType  !=  -1)
	{
		// The panel type selects which attributes are written. Types with no case of their own,
		// such as 5, 31 or 33, fall to the default case.
		switch(GUIwindowType)
		{
			// Light-style panel: intensity, color, angx and angy are written even when empty. The
			// event attribute becomes "complete" when GUIdarklight is true and is removed when it
			// is false.
			case 0:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				xmlelem.SetAttribute("intensity",GUIintensity);
				xmlelem.SetAttribute("color",GUIcolor);
				xmlelem.SetAttribute("angx",GUIangx);
				xmlelem.SetAttribute("angy",GUIangy);
				if(GUIdarklight)
				{
					xmlelem.SetAttribute("event","complete");
				}
				else
				{
					xmlelem.RemoveAttribute("event");
				}
			}
			break;
			}
			// Level-settings panel: it updates every Region, Scene and Bonus element in the
			// document rather than a named Obj. It also copies GUIdarklevel into
			// GUIdarklevelconfirm.
			case 18:{
			GUIdarklevelconfirm = GUIdarklevel;
			XMLNodeL = XmlDoc.SelectNodes("//Region");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				// Each bound is written first and then removed if its field is empty, so a cleared
				// field leaves no attribute rather than an empty one.
				xmlelem.SetAttribute("left",GUIleft);
				xmlelem.SetAttribute("right",GUIright);
				xmlelem.SetAttribute("top",GUItop);
				xmlelem.SetAttribute("bottom",GUIbottom);
				if(GUIleft == string.Empty)
				{
					xmlelem.RemoveAttribute("left");
				}
				if(GUIright == string.Empty)
				{
					xmlelem.RemoveAttribute("right");
				}
				if(GUItop == string.Empty)
				{
					xmlelem.RemoveAttribute("top");
				}
				if(GUIbottom == string.Empty)
				{
					xmlelem.RemoveAttribute("bottom");
				}
			}
			XMLNodeL = XmlDoc.SelectNodes("//Scene");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				// Scene and Bonus values are written as they are, even when empty; these
				// attributes are never removed here.
				xmlelem.SetAttribute("xscale",GUIxscale);
				xmlelem.SetAttribute("music",GUImusic);
				xmlelem.SetAttribute("ambiance",GUIambiance);
			}
			XMLNodeL = XmlDoc.SelectNodes("//Bonus");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				xmlelem.SetAttribute("ropehigh",GUIropehigh);
				xmlelem.SetAttribute("ropelow",GUIropelow);
			}
			break;
			}
			// Only the position is written. An empty x or y field leaves the existing attribute
			// unchanged.
			case 1:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				// The pattern used by most cases: x and y are set only when non-empty and are
				// never removed, so they are kept when their field is blank. Each optional
				// attribute is set when its field has text and removed when the field is empty.
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
			}
			break;
			}
			// Position plus ang, ropedir, len and minlen; each of the last four is set or removed
			// depending on whether its field is empty.
			case 2:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIropedir != string.Empty)
				{
					xmlelem.SetAttribute("ropedir",GUIropedir);
				}
				if(GUIlen != string.Empty)
				{
					xmlelem.SetAttribute("len",GUIlen);
				}
				if(GUIminlen != string.Empty)
				{
					xmlelem.SetAttribute("minlen",GUIminlen);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIropedir == string.Empty)
				{
					xmlelem.RemoveAttribute("ropedir");
				}
				if(GUIlen == string.Empty)
				{
					xmlelem.RemoveAttribute("len");
				}
				if(GUIminlen == string.Empty)
				{
					xmlelem.RemoveAttribute("minlen");
				}
			}
			break;
			}
			// Position plus an optional ang attribute.
			case 3:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
			}
			break;
			}
			// The radius attribute comes from GUIscaleRadius. The other optional values are ang,
			// angvel, sway and friction.
			case 4:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIscaleRadius != string.Empty)
				{
					xmlelem.SetAttribute("radius",GUIscaleRadius);
				}
				if(GUIangvel != string.Empty)
				{
					xmlelem.SetAttribute("angvel",GUIangvel);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIsway != string.Empty)
				{
					xmlelem.SetAttribute("sway",GUIsway);
				}
				if(GUIfriction != string.Empty)
				{
					xmlelem.SetAttribute("friction",GUIfriction);
				}
				if(GUIscaleRadius == string.Empty)
				{
					xmlelem.RemoveAttribute("radius");
				}
				if(GUIangvel == string.Empty)
				{
					xmlelem.RemoveAttribute("angvel");
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIsway == string.Empty)
				{
					xmlelem.RemoveAttribute("sway");
				}
				if(GUIfriction == string.Empty)
				{
					xmlelem.RemoveAttribute("friction");
				}
			}
			break;
			}
			// Position plus eight optional emitter values, each removed when its field is empty.
			case 6:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIemitvel != string.Empty)
				{
					xmlelem.SetAttribute("emitvel",GUIemitvel);
				}
				if(GUIminfreq != string.Empty)
				{
					xmlelem.SetAttribute("minfreq",GUIminfreq);
				}
				if(GUImaxfreq != string.Empty)
				{
					xmlelem.SetAttribute("maxfreq",GUImaxfreq);
				}
				if(GUIfirstminfreq != string.Empty)
				{
					xmlelem.SetAttribute("firstminfreq",GUIfirstminfreq);
				}
				if(GUIfirstmaxfreq != string.Empty)
				{
					xmlelem.SetAttribute("firstmaxfreq",GUIfirstmaxfreq);
				}
				if(GUIrandang != string.Empty)
				{
					xmlelem.SetAttribute("randang",GUIrandang);
				}
				if(GUIangstep != string.Empty)
				{
					xmlelem.SetAttribute("angstep",GUIangstep);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIemitvel == string.Empty)
				{
					xmlelem.RemoveAttribute("emitvel");
				}
				if(GUIminfreq == string.Empty)
				{
					xmlelem.RemoveAttribute("minfreq");
				}
				if(GUImaxfreq == string.Empty)
				{
					xmlelem.RemoveAttribute("maxfreq");
				}
				if(GUIfirstminfreq == string.Empty)
				{
					xmlelem.RemoveAttribute("firstminfreq");
				}
				if(GUIfirstmaxfreq == string.Empty)
				{
					xmlelem.RemoveAttribute("firstmaxfreq");
				}
				if(GUIrandang == string.Empty)
				{
					xmlelem.RemoveAttribute("randang");
				}
				if(GUIangstep == string.Empty)
				{
					xmlelem.RemoveAttribute("angstep");
				}
			}
			break;
			}
			// Position plus an optional len attribute.
			case 7:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIlen != string.Empty)
				{
					xmlelem.SetAttribute("len",GUIlen);
				}
				if(GUIlen == string.Empty)
				{
					xmlelem.RemoveAttribute("len");
				}
			}
			break;
			}
			// Cases 8, 9 and 13 run the same code: position plus optional ang and scale.
			case 8:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
			}
			break;
			}
			case 9:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
			}
			break;
			}
			// Cases 10, 11, 12 and 16 run the same code. Unlike the default case, an empty z field
			// here keeps the existing z attribute instead of removing it.
			case 10:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIknotdist != string.Empty)
				{
					xmlelem.SetAttribute("knotdist",GUIknotdist);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIknotdist == string.Empty)
				{
					xmlelem.RemoveAttribute("knotdist");
				}
			}
			break;
			}
			case 11:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIknotdist != string.Empty)
				{
					xmlelem.SetAttribute("knotdist",GUIknotdist);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIknotdist == string.Empty)
				{
					xmlelem.RemoveAttribute("knotdist");
				}
			}
			break;
			}
			case 12:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIknotdist != string.Empty)
				{
					xmlelem.SetAttribute("knotdist",GUIknotdist);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIknotdist == string.Empty)
				{
					xmlelem.RemoveAttribute("knotdist");
				}
			}
			break;
			}
			case 13:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
			}
			break;
			}
			// Cases 14 and 15 match cases 10–12 without knotdist.
			case 14:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
			}
			break;
			}
			case 15:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
			}
			break;
			}
			case 16:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIknotdist != string.Empty)
				{
					xmlelem.SetAttribute("knotdist",GUIknotdist);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIknotdist == string.Empty)
				{
					xmlelem.RemoveAttribute("knotdist");
				}
			}
			break;
			}
			// Position plus optional action, follow and sway.
			case 17:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIfollow != string.Empty)
				{
					xmlelem.SetAttribute("follow",GUIfollow);
				}
				if(GUIsway != string.Empty)
				{
					xmlelem.SetAttribute("sway",GUIsway);
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIfollow == string.Empty)
				{
					xmlelem.RemoveAttribute("follow");
				}
				if(GUIsway == string.Empty)
				{
					xmlelem.RemoveAttribute("sway");
				}
			}
			break;
			}
			// Types 35 and 30 share this body and write only the position.
			case 35:
			case 30:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
			}
			break;
			}
			// Hint panel: popup and arrow are written as they are, while key, popupx and popupy
			// are removed when empty. Reassigning XMLNodeL inside this loop does not change the
			// list the foreach is enumerating.
			case 32:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				xmlelem.SetAttribute("popup",GUIpopup);
				xmlelem.SetAttribute("key",GUIkey);
				xmlelem.SetAttribute("popupx",GUIpopupx);
				xmlelem.SetAttribute("popupy",GUIpopupy);
				xmlelem.SetAttribute("arrow",GUIarrow);
				if(GUIkey == string.Empty)
				{
					xmlelem.RemoveAttribute("key");
				}
				if(GUIpopupx == string.Empty)
				{
					xmlelem.RemoveAttribute("popupx");
				}
				if(GUIpopupy == string.Empty)
				{
					xmlelem.RemoveAttribute("popupy");
				}
				// When hint points exist, the old Path child is replaced by one built from
				// GUIhintX and GUIhintY, and a marker object is re-created for each point.
				if(UnityScript.Lang.Extensions.get_length(GUIhintX) > 0)
				{
					var z = default(float);
					var pathXml = default(string);
					var j = default(int);
					var obj = default(GameObject);
					XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']/Path");
					// XmlNodeList returns null for an index past its end, so this check also
					// covers an object that has no Path. Only the first Path found is removed.
					if(XMLNodeL[0] != null)
					{
						XMLNodeL[0].ParentNode.RemoveChild(XMLNodeL[0]);
					}
					XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
					foreach (XmlElement hintelem  in  XMLNodeL)
					{
						// Markers are placed at depth 0 when m_staticDecode is set, and at -1000
						// otherwise.
						if(editorbridge.m_staticDecode)
						{
							z = 0;
						}
						else
						{
							z = -1000;
						}
						pathXml = "<Path>";
						j = 0;
						for(;j < UnityScript.Lang.Extensions.get_length(GUIhintX);j++)
						{
							// The marker at index j is destroyed and replaced, so HintPREFABS
							// holds one marker per checkpoint index. Unity performs the destroy
							// after the current frame's update.
							UnityEngine.Object.Destroy(HintPREFABS[j]);
							// For example, hint X values {"1","2"} and Y values {"1","4"} build
							// <Path><Checkpoint x="1" y="1"/><Checkpoint x="2" y="4"/></Path>.
							pathXml = pathXml + "<Checkpoint x=\"" + GUIhintX[j] + "\" y=\"" + GUIhintY[j] + "\"/>";
							// Each marker is placed at the parsed checkpoint coordinates and
							// parented to this editor's transform.
							obj = UnityEngine.Object.Instantiate(HintPREFAB,new Vector3(UnityBuiltins.parseFloat(GUIhintX[j]),UnityBuiltins.parseFloat(GUIhintY[j]),z),Quaternion.identity) as UnityEngine.GameObject;
							obj.transform.parent = transform;
							obj.name = "HintPREFAB";
							(obj.GetComponent("EditorButton") as EditorButton).usefull_num = j;
							HintPREFABS[j] = obj;
						}
						pathXml = pathXml + "</Path>";
						// The string is parsed through XmlTextReader, and MoveToContent places the
						// reader on the Path start tag. ReadNode then builds the whole element as
						// a node owned by XmlDoc, so it can be appended to hintelem.
						var reader = new XmlTextReader(new StringReader(pathXml));
						reader.MoveToContent();
						var newnode = XmlDoc.ReadNode(reader);
						hintelem.AppendChild(newnode);
					}
				}
				else
				{
					// With no hint points left, any existing Path child is removed; markers are
					// not destroyed in this branch.
					XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']/Path");
					if(XMLNodeL[0] != null)
					{
						XMLNodeL[0].ParentNode.RemoveChild(XMLNodeL[0]);
					}
				}
			}
			break;
			}
			case 34:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIknotdist != string.Empty)
				{
					xmlelem.SetAttribute("knotdist",GUIknotdist);
				}
				if(GUIfusedir != string.Empty)
				{
					xmlelem.SetAttribute("fusedir",GUIfusedir);
				}
				if(GUItime != string.Empty)
				{
					xmlelem.SetAttribute("time",GUItime);
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIknotdist == string.Empty)
				{
					xmlelem.RemoveAttribute("knotdist");
				}
				if(GUIfusedir == string.Empty)
				{
					xmlelem.RemoveAttribute("fusedir");
				}
				if(GUItime == string.Empty)
				{
					xmlelem.RemoveAttribute("time");
				}
			}
			break;
			}
			default:{
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(GUIposX != string.Empty)
				{
					xmlelem.SetAttribute("x",GUIposX);
				}
				if(GUIposY != string.Empty)
				{
					xmlelem.SetAttribute("y",GUIposY);
				}
				if(GUIposZ != string.Empty)
				{
					xmlelem.SetAttribute("z",GUIposZ);
				}
				if(GUIang != string.Empty)
				{
					xmlelem.SetAttribute("ang",GUIang);
				}
				if(GUIscale != string.Empty)
				{
					xmlelem.SetAttribute("scale",GUIscale);
				}
				if(GUIaction != string.Empty)
				{
					xmlelem.SetAttribute("action",GUIaction);
				}
				if(GUIknotdist != string.Empty)
				{
					xmlelem.SetAttribute("knotdist",GUIknotdist);
				}
				if(GUIposZ == string.Empty)
				{
					xmlelem.RemoveAttribute("z");
				}
				if(GUIang == string.Empty)
				{
					xmlelem.RemoveAttribute("ang");
				}
				if(GUIscale == string.Empty)
				{
					xmlelem.RemoveAttribute("scale");
				}
				if(GUIaction == string.Empty)
				{
					xmlelem.RemoveAttribute("action");
				}
				if(GUIknotdist == string.Empty)
				{
					xmlelem.RemoveAttribute("knotdist");
				}
			}
			break;
			}
		}
	}
	// Tween handling runs for every panel type except -1, including 0 and 18. If no Obj matches
	// GUIwindowName, nothing is appended and no markers are rebuilt, but the removal step still
	// runs.
	if(GUIwindowType != - 1)
	{
		if(UnityScript.Lang.Extensions.get_length(GUItweenX) > 0)
		{
			var z = default(float);
			var tweenXml = default(string);
			var j = default(int);
			var obj = default(GameObject);
			// As with Path, only the first Tween child found is removed before the new one is
			// built.
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']/Tween");
			if(XMLNodeL[0] != null)
			{
				XMLNodeL[0].ParentNode.RemoveChild(XMLNodeL[0]);
			}
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']");
			foreach (XmlElement xmlelem  in  XMLNodeL)
			{
				if(editorbridge.m_staticDecode)
				{
					z = 0;
				}
				else
				{
					z = -1000;
				}
				// The Tween element carries vel, start and delay from the panel fields, written
				// even when empty.
				tweenXml = "<Tween vel=\"" + GUItweenvel + "\" start=\"" + GUItweenstart + "\" delay=\"" + GUIdelay + "\">";
				j = 0;
				for(;j < UnityScript.Lang.Extensions.get_length(GUItweenX);j++)
				{
					UnityEngine.Object.Destroy(TweenPREFABS[j]);
					// A flagged checkpoint gets cp="1" and uses the TweenPREFABCP prefab. For
					// example, point (3, 5) with the flag set becomes <Checkpoint x="3" y="5"
					// cp="1"/>.
					if(GUItweenCP[j])
					{
						tweenXml = tweenXml + "<Checkpoint x=\"" + GUItweenX[j] + "\" y=\"" + GUItweenY[j] + "\" cp=\"1\"/>";
						obj = UnityEngine.Object.Instantiate(TweenPREFABCP,new Vector3(UnityBuiltins.parseFloat(GUItweenX[j]),UnityBuiltins.parseFloat(GUItweenY[j]),z),Quaternion.identity) as UnityEngine.GameObject;
					}
					else
					{
						tweenXml = tweenXml + "<Checkpoint x=\"" + GUItweenX[j] + "\" y=\"" + GUItweenY[j] + "\"/>";
						obj = UnityEngine.Object.Instantiate(TweenPREFAB,new Vector3(UnityBuiltins.parseFloat(GUItweenX[j]),UnityBuiltins.parseFloat(GUItweenY[j]),z),Quaternion.identity) as UnityEngine.GameObject;
					}
					obj.transform.parent = transform;
					obj.name = "TweenPREFAB";
					(obj.GetComponent("EditorButton") as EditorButton).usefull_num = j;
					// TweenPREFABS is indexed like the checkpoints, so marker j matches the j-th
					// Checkpoint element.
					TweenPREFABS[j] = obj;
				}
				tweenXml = tweenXml + "</Tween>";
				var reader = new XmlTextReader(new StringReader(tweenXml));
				reader.MoveToContent();
				var newnode = XmlDoc.ReadNode(reader);
				xmlelem.AppendChild(newnode);
			}
		}
		else
		{
			// With no tween points, any existing Tween child is removed, and its markers are left
			// as they are.
			XMLNodeL = XmlDoc.SelectNodes("//Obj[@name='" + GUIwindowName + "']/Tween");
			if(XMLNodeL[0] != null)
			{
				XMLNodeL[0].ParentNode.RemoveChild(XMLNodeL[0]);
			}
		}
	}
	// The document is saved before the scene is touched. The scene update below reads the GUI
	// fields directly, not the saved XML.
	SaveXMLDocString(XmlDoc);
	// Lights, the level settings and hints have no position fields, so their scene object is not
	// moved. For other types the move is skipped if no object named "Objects/<name>" exists.
	if((GUIwindowType  !=  0) && (GUIwindowType  !=  18) && (GUIwindowType  !=  32))
	{
		// The result is kept in LevelDragObject and stays there after this method returns.
		LevelDragObject = GameObject.Find("Objects/" + GUIwindowName);
		if(LevelDragObject)
		{
			// If no object is found for the parent name, including an empty one, the object is
			// detached and becomes a root object. Assigning transform.parent directly keeps its
			// world position until the local coordinates are set below.
			if(GameObject.Find("Objects/" + GUIwindowParentName))
			{
				LevelDragObject.transform.parent = GameObject.Find("Objects/" + GUIwindowParentName).transform;
			}
			else
			{
				LevelDragObject.transform.parent = null;
			}
			// The coordinates are local to the new parent, and an empty field keeps the current
			// local value. For example, a parent at world x 10 with GUIposX "2" puts the object at
			// world x 12.
			if(GUIposX != string.Empty)
			{
				var localPos = LevelDragObject.transform.localPosition;
				localPos.x = UnityBuiltins.parseFloat(GUIposX);
				LevelDragObject.transform.localPosition = localPos;
			}
			if(GUIposY != string.Empty)
			{
				var localPos = LevelDragObject.transform.localPosition;
				localPos.y = UnityBuiltins.parseFloat(GUIposY);
				LevelDragObject.transform.localPosition = localPos;
			}
			// The resulting world position is recorded after both the reparenting and the move, so
			// RealWposX and RealWposY reflect the final placement.
			RealWposX = LevelDragObject.transform.position.x;
			RealWposY = LevelDragObject.transform.position.y;
		}
	}
	// applyButton is called last, after the save and the scene update, and it runs for every panel
	// type.
	editorbridge.applyButton();
	}
}
