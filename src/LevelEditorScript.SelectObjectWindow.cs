/*
 * Parses the level XML held in editorbridge.m_text, finds every Obj element whose name attribute
 * equals the selected name, and copies its attributes into the GUI string fields, reading only the
 * attributes listed for the numeric GUIwindowType that SelectGUIwindowType is given. Along the way
 * it destroys and rebuilds the hint and tween marker objects as children of this component's
 * transform, and tags each marker with its index through EditorButton.usefull_num. When
 * is_adding_internal is 1, it first moves the selected Obj under the Obj named
 * GUIinternalWindowName and passes the edited document to SaveXMLDocString. The text is parsed
 * again on each call, so changes made to the parsed document are kept only through that save call;
 * checknames calls it with no edits at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;

public partial class LevelEditorScript : MonoBehaviour
{
    /// <summary>
    /// Fills the GUI fields from the Obj named TheObjectsName and ends by setting GUIinternalNames
    /// to the names of its direct Obj children. Fields that the selected type does not read keep
    /// whatever the previously selected object left in them.
    /// </summary>
    public virtual void SelectObjectWindow(string TheObjectsName)
    {
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, the parser does not fetch external resources such as DTDs or entities
        // that the editor text refers to.
        xmlDocument.XmlResolver = null;
        int counter = 0;
        // Old hint markers are destroyed before the XML is parsed, so they are gone even if
        // parsing fails. HintPREFABS is reassigned only in the type 32 branch, so for other types
        // it still refers to these destroyed objects.
        for (; counter < HintPREFABS.Length; counter++)
        {
            UnityEngine.Object.Destroy(HintPREFABS[counter]);
        }
        // The name and its editable copy start equal, which lets the window compare them later to
        // detect a rename.
        GUIwindowName = TheObjectsName;
        GUIwindowNameNew = GUIwindowName;
        // LoadXml throws XmlException on malformed text, which leaves every GUI field as it was.
        xmlDocument.LoadXml(editorbridge.m_text);
        if (is_adding_internal == 1)
        {
            // The name sits between single quotes in the XPath literal, so a name that contains a
            // single quote cannot be matched by this expression or by any later query in this
            // method.
            XmlNode objectNode = xmlDocument.SelectSingleNode(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIwindowName), "']"));
            XmlNode parentNode = null;
            parentNode = xmlDocument.SelectSingleNode(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIinternalWindowName), "']"));
            // The name check stops a node from being appended to itself. AppendChild first
            // detaches a node from its current parent, so the Obj is moved rather than copied.
            if ((parentNode != null) && (GUIwindowName != GUIinternalWindowName))
            {
                parentNode.AppendChild(objectNode);
            }
        }
        // All Obj elements with this name match, so if names repeat, the loop runs once for each
        // and the last one decides the GUI fields. If none match, the loop is skipped and only
        // GUIinternalNames is updated below.
        XmlNodeList xmlNodeList = xmlDocument.SelectNodes(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIwindowName), "']"));
        IEnumerator objEnumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        while (objEnumerator.MoveNext())
        {
            object entry = objEnumerator.Current;
            GUIwindowTypeName = (entry as XmlElement).GetAttribute("type");
            UnityRuntimeServices.Update(objEnumerator, entry);
            GUIwindowTypeNameNew = GUIwindowTypeName;
            // The switch below branches on GUIwindowType directly after this call, which receives
            // the type string that was just read.
            SelectGUIwindowType(GUIwindowTypeName);
            // Because the move above has already happened, this reads the new parent's name.
            // GetAttribute returns an empty string when the parent element has no name attribute.
            GUIwindowParentName = ((entry as XmlElement).ParentNode as XmlElement).GetAttribute("name");
            UnityRuntimeServices.Update(objEnumerator, entry);
            GUIwindowParentNameNew = GUIwindowParentName;
            // GetAttribute returns an empty string for a missing attribute, so absent values show
            // up as empty strings unless a branch replaces them with a default. Types with no case
            // of their own, such as 5, use the default branch.
            switch (GUIwindowType)
            {
                case 0:
                    GUIintensity = (entry as XmlElement).GetAttribute("intensity");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIcolor = (entry as XmlElement).GetAttribute("color");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIangx = (entry as XmlElement).GetAttribute("angx");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIangy = (entry as XmlElement).GetAttribute("angy");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    // Only the exact, case-sensitive value "complete" turns darklight on. A
                    // missing or different event attribute turns it off.
                    if ((entry as XmlElement).GetAttribute("event") == "complete")
                    {
                        GUIdarklight = true;
                    }
                    else
                    {
                        GUIdarklight = false;
                    }
                    break;
                case 1:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 2:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIropedir = (entry as XmlElement).GetAttribute("ropedir");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIlen = (entry as XmlElement).GetAttribute("len");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIminlen = (entry as XmlElement).GetAttribute("minlen");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 3:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    // A missing angle is shown as "0", so an Obj with x="2" y="3" and no ang
                    // attribute ends up with GUIang "0".
                    if (GUIang == string.Empty)
                    {
                        GUIang = "0";
                    }
                    break;
                case 4:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIscaleRadius = (entry as XmlElement).GetAttribute("radius");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIangvel = (entry as XmlElement).GetAttribute("angvel");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    // Same defaulting as in the other branches: an absent ang attribute becomes
                    // "0". Radius, angvel, sway and friction keep empty strings when they are
                    // missing.
                    if (GUIang == string.Empty)
                    {
                        GUIang = "0";
                    }
                    GUIsway = (entry as XmlElement).GetAttribute("sway");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIfriction = (entry as XmlElement).GetAttribute("friction");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 6:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    // Only ang is defaulted here. An emitter without minfreq or maxfreq keeps
                    // empty strings in those fields.
                    if (GUIang == string.Empty)
                    {
                        GUIang = "0";
                    }
                    GUIemitvel = (entry as XmlElement).GetAttribute("emitvel");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIminfreq = (entry as XmlElement).GetAttribute("minfreq");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUImaxfreq = (entry as XmlElement).GetAttribute("maxfreq");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIfirstminfreq = (entry as XmlElement).GetAttribute("firstminfreq");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIfirstmaxfreq = (entry as XmlElement).GetAttribute("firstmaxfreq");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIrandang = (entry as XmlElement).GetAttribute("randang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIangstep = (entry as XmlElement).GetAttribute("angstep");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 7:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIlen = (entry as XmlElement).GetAttribute("len");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 8:
                case 9:
                case 13:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIscale = (entry as XmlElement).GetAttribute("scale");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    if (GUIang == string.Empty)
                    {
                        GUIang = "0";
                    }
                    // An absent scale becomes "1", so <Obj x="4" y="1"/> of these types shows ang
                    // "0" and scale "1".
                    if (GUIscale == string.Empty)
                    {
                        GUIscale = "1";
                    }
                    break;
                case 10:
                case 11:
                case 12:
                case 16:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposZ = (entry as XmlElement).GetAttribute("z");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIscale = (entry as XmlElement).GetAttribute("scale");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    // This branch and the 14/15 branch add a z coordinate to the 8/9/13 layout.
                    // Only this one also reads knotdist.
                    if (GUIang == string.Empty)
                    {
                        GUIang = "0";
                    }
                    if (GUIscale == string.Empty)
                    {
                        GUIscale = "1";
                    }
                    GUIaction = (entry as XmlElement).GetAttribute("action");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIknotdist = (entry as XmlElement).GetAttribute("knotdist");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 14:
                case 15:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposZ = (entry as XmlElement).GetAttribute("z");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIscale = (entry as XmlElement).GetAttribute("scale");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    if (GUIang == string.Empty)
                    {
                        GUIang = "0";
                    }
                    if (GUIscale == string.Empty)
                    {
                        GUIscale = "1";
                    }
                    GUIaction = (entry as XmlElement).GetAttribute("action");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 17:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIaction = (entry as XmlElement).GetAttribute("action");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIfollow = (entry as XmlElement).GetAttribute("follow");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIsway = (entry as XmlElement).GetAttribute("sway");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                case 30:
                case 35:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                // This type reads no x or y, so GUIposX and GUIposY keep the previous object's
                // values. The empty check after the switch changes them only if they were already
                // empty.
                case 32:
                {
                    GUIpopup = (entry as XmlElement).GetAttribute("popup");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIkey = (entry as XmlElement).GetAttribute("key");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIpopupx = (entry as XmlElement).GetAttribute("popupx");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIpopupy = (entry as XmlElement).GetAttribute("popupy");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIarrow = (entry as XmlElement).GetAttribute("arrow");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    // The checkpoints come from the Path child of every Obj that has this name, so
                    // repeated names merge their checkpoints into one list.
                    XmlNodeList checkpointNodes = xmlDocument.SelectNodes(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIwindowName), "']/Path/Checkpoint"));
                    UnityScript.Lang.Array hintXs = new UnityScript.Lang.Array();
                    UnityScript.Lang.Array hintYs = new UnityScript.Lang.Array();
                    UnityScript.Lang.Array hintObjects = new UnityScript.Lang.Array();
                    // The counter that cleared the old markers is reset here so it can number the
                    // new ones from 0.
                    counter = 0;
                    GameObject hintObject = null;
                    IEnumerator hintEnumerator = UnityRuntimeServices.GetEnumerator(checkpointNodes);
                    while (hintEnumerator.MoveNext())
                    {
                        object hintNode = hintEnumerator.Current;
                        hintXs.Push((hintNode as XmlElement).GetAttribute("x"));
                        UnityRuntimeServices.Update(hintEnumerator, hintNode);
                        hintYs.Push((hintNode as XmlElement).GetAttribute("y"));
                        UnityRuntimeServices.Update(hintEnumerator, hintNode);
                        // The marker is placed at the checkpoint's x and y on the z = 0 plane. The
                        // coordinates are parsed from the attributes again rather than taken from
                        // the arrays.
                        hintObject = UnityEngine.Object.Instantiate(HintPREFAB, new Vector3(UnityBuiltins.parseFloat((hintNode as XmlElement).GetAttribute("x")), UnityBuiltins.parseFloat((hintNode as XmlElement).GetAttribute("y")), 0), Quaternion.identity) as GameObject;
                        UnityRuntimeServices.Update(hintEnumerator, hintNode);
                        // Parenting the marker to this editor object keeps it in the editor's own
                        // hierarchy.
                        hintObject.transform.parent = transform;
                        hintObject.name = "HintPREFAB";
                        (hintObject.GetComponent("EditorButton") as EditorButton).usefull_num = counter;
                        // Each marker's usefull_num matches its slot in GUIhintX and GUIhintY. For
                        // example, the third checkpoint gets 2, and its coordinates are at
                        // GUIhintX[2] and GUIhintY[2].
                        counter++;
                        hintObjects.Push(hintObject);
                    }
                    // The three lists grow together, once per checkpoint, so the resulting arrays
                    // line up by index. HintPREFABS now holds only the live markers.
                    GUIhintX = (string[])hintXs.ToBuiltin(typeof(string));
                    GUIhintY = (string[])hintYs.ToBuiltin(typeof(string));
                    HintPREFABS = (GameObject[])hintObjects.ToBuiltin(typeof(GameObject));
                    break;
                }
                case 34:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIaction = (entry as XmlElement).GetAttribute("action");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIknotdist = (entry as XmlElement).GetAttribute("knotdist");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIfusedir = (entry as XmlElement).GetAttribute("fusedir");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUItime = (entry as XmlElement).GetAttribute("time");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
                default:
                    GUIposX = (entry as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposY = (entry as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIposZ = (entry as XmlElement).GetAttribute("z");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIang = (entry as XmlElement).GetAttribute("ang");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIscale = (entry as XmlElement).GetAttribute("scale");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIaction = (entry as XmlElement).GetAttribute("action");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    GUIknotdist = (entry as XmlElement).GetAttribute("knotdist");
                    UnityRuntimeServices.Update(objEnumerator, entry);
                    break;
            }
            // These defaults apply to every type after the switch has run. For example, an Obj
            // whose x attribute is missing shows "0".
            if (GUIposX == string.Empty)
            {
                GUIposX = "0";
            }
            if (GUIposY == string.Empty)
            {
                GUIposY = "0";
            }
            // The tween defaults are set before the loop, so they remain when the object has no
            // Tween child. If there are several Tween children, the last one wins.
            xmlNodeList = xmlDocument.SelectNodes(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIwindowName), "']/Tween"));
            GUItweenvel = "0.7";
            GUItweenstart = "0";
            GUIdelay = "0";
            IEnumerator tweenEnumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
            while (tweenEnumerator.MoveNext())
            {
                object tweenNode = tweenEnumerator.Current;
                // Vel and start are copied as they are, so a Tween element without vel sets
                // GUItweenvel to an empty string instead of keeping "0.7". Only delay gets a
                // fallback below.
                GUItweenvel = (tweenNode as XmlElement).GetAttribute("vel");
                UnityRuntimeServices.Update(tweenEnumerator, tweenNode);
                GUItweenstart = (tweenNode as XmlElement).GetAttribute("start");
                UnityRuntimeServices.Update(tweenEnumerator, tweenNode);
                GUIdelay = (tweenNode as XmlElement).GetAttribute("delay");
                UnityRuntimeServices.Update(tweenEnumerator, tweenNode);
                // Concatenating with an empty string turns the attribute into a plain string for
                // this comparison. A missing or empty delay becomes "0".
                if (RuntimeServices.op_Addition(string.Empty, (tweenNode as XmlElement).GetAttribute("delay")) == string.Empty)
                {
                    GUIdelay = "0";
                }
            }
            xmlNodeList = xmlDocument.SelectNodes(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIwindowName), "']/Tween/Checkpoint"));
            UnityScript.Lang.Array tweenXs = new UnityScript.Lang.Array();
            UnityScript.Lang.Array tweenYs = new UnityScript.Lang.Array();
            UnityScript.Lang.Array tweenCPs = new UnityScript.Lang.Array();
            UnityScript.Lang.Array tweenObjects = new UnityScript.Lang.Array();
            counter = 0;
            // Old tween markers are destroyed only inside this loop, that is, only when an Obj
            // with the selected name exists. If nothing matches, the previous markers and arrays
            // stay in place.
            for (; counter < TweenPREFABS.Length; counter++)
            {
                UnityEngine.Object.Destroy(TweenPREFABS[counter]);
            }
            counter = 0;
            GameObject tweenObject = null;
            string pointX = null;
            string pointY = null;
            IEnumerator checkpointEnumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
            while (checkpointEnumerator.MoveNext())
            {
                object checkpointNode = checkpointEnumerator.Current;
                pointX = string.Empty;
                pointY = string.Empty;
                // An empty or missing coordinate leaves pointX as an empty string, and the else
                // branch below then fills it in.
                if (!string.IsNullOrEmpty((checkpointNode as XmlElement).GetAttribute("x")))
                {
                    pointX = (checkpointNode as XmlElement).GetAttribute("x");
                    UnityRuntimeServices.Update(checkpointEnumerator, checkpointNode);
                }
                if (!string.IsNullOrEmpty((checkpointNode as XmlElement).GetAttribute("y")))
                {
                    pointY = (checkpointNode as XmlElement).GetAttribute("y");
                    UnityRuntimeServices.Update(checkpointEnumerator, checkpointNode);
                }
                // A checkpoint without x falls back to the object's own position. With the Obj at
                // x="5" and a checkpoint that has only y="2", the marker appears at (5, 2), and
                // "5" is stored in GUItweenX.
                if (pointX != string.Empty)
                {
                    tweenXs.Push(pointX);
                }
                else
                {
                    tweenXs.Push(GUIposX);
                    pointX = GUIposX;
                }
                if (pointY != string.Empty)
                {
                    tweenYs.Push(pointY);
                }
                else
                {
                    tweenYs.Push(GUIposY);
                    pointY = GUIposY;
                }
                // Only the exact value "1" marks a checkpoint with cp and uses the TweenPREFABCP
                // prefab. Any other value, including a missing one, uses TweenPREFAB.
                if ((checkpointNode as XmlElement).GetAttribute("cp") == "1")
                {
                    tweenCPs.Push(true);
                    tweenObject = UnityEngine.Object.Instantiate(TweenPREFABCP, new Vector3(UnityBuiltins.parseFloat(pointX), UnityBuiltins.parseFloat(pointY), 0), Quaternion.identity) as GameObject;
                }
                else
                {
                    tweenCPs.Push(false);
                    tweenObject = UnityEngine.Object.Instantiate(TweenPREFAB, new Vector3(UnityBuiltins.parseFloat(pointX), UnityBuiltins.parseFloat(pointY), 0), Quaternion.identity) as GameObject;
                }
                // Tween markers are parented to this object the same way the hint markers are, so
                // the destroy loop at the next selection can find them through TweenPREFABS.
                tweenObject.transform.parent = transform;
                tweenObject.name = "TweenPREFAB";
                (tweenObject.GetComponent("EditorButton") as EditorButton).usefull_num = counter;
                // As with the hint markers, usefull_num is the marker's index into the tween
                // arrays that are built below.
                counter++;
                tweenObjects.Push(tweenObject);
            }
            // GUItweenX, GUItweenY, GUItweenCP and TweenPREFABS each receive exactly one entry per
            // checkpoint, so they line up by index.
            GUItweenX = (string[])tweenXs.ToBuiltin(typeof(string));
            GUItweenY = (string[])tweenYs.ToBuiltin(typeof(string));
            GUItweenCP = (bool[])tweenCPs.ToBuiltin(typeof(bool));
            TweenPREFABS = (GameObject[])tweenObjects.ToBuiltin(typeof(GameObject));
        }
        // This query runs even when no Obj matched, and in that case GUIinternalNames becomes an
        // empty array. It lists the direct Obj children only, not deeper descendants.
        xmlNodeList = xmlDocument.SelectNodes(RuntimeServices.op_Addition(RuntimeServices.op_Addition("//Obj[@name='", GUIwindowName), "']/Obj"));
        UnityScript.Lang.Array childNames = new UnityScript.Lang.Array();
        IEnumerator childEnumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        while (childEnumerator.MoveNext())
        {
            object childNode = childEnumerator.Current;
            // Children without a name attribute are skipped, so an index into GUIinternalNames
            // does not match the child's position when unnamed children come before it. For
            // example, children [unnamed, "b"] give {"b"}.
            if (RuntimeServices.op_Addition(string.Empty, (childNode as XmlElement).GetAttribute("name")) != string.Empty)
            {
                childNames.Push((childNode as XmlElement).GetAttribute("name"));
                UnityRuntimeServices.Update(childEnumerator, childNode);
            }
        }
        GUIinternalNames = (string[])childNames.ToBuiltin(typeof(string));
        // Only a call that attempted the reparenting passes the document on. Other calls discard
        // the parsed document, and all their changes stay in the GUI fields.
        if (is_adding_internal == 1)
        {
            SaveXMLDocString(xmlDocument);
        }
    }

    /// <summary>
    /// Parses the current editor text and hands it to SaveXMLDocString with no edits in between.
    /// Any work this triggers therefore happens inside that save call.
    /// </summary>
    public virtual void checknames()
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        // As in SelectObjectWindow, malformed text makes LoadXml throw before the save is reached.
        xmlDocument.LoadXml(editorbridge.m_text);
        SaveXMLDocString(xmlDocument);
    }
}
