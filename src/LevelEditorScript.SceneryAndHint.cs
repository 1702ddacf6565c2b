/*
 * Edits the level XML held in editorbridge.m_text for the level editor. Each XML method parses
 * that text into a new XmlDocument, reads or changes Region, Scene, Bonus, Level or Hint nodes,
 * and writes the result back through SaveXMLDocString. Picking scenery copies scene settings into
 * the GUI string fields and can replace the background; it then applies the change and destroys
 * the tween prefabs. Window selection maps an object type name to a GUI window number. The hint
 * methods either add a default Hint or rebuild it under every Level element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class LevelEditorScript : MonoBehaviour
{
    public virtual Camera FindCamera()
    {
        // Uses the camera field when it is set and falls back to Camera.main otherwise; Unity's
        // bool test also treats a destroyed camera as unset.
        return (!camera ? Camera.main : camera);
    }

    public virtual void SelectSceneryWindow(string SceneryName)
    {
        is_adding_internal = 0;
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, the parser does not fetch external DTDs or entities that the level
        // text refers to.
        xmlDocument.XmlResolver = null;
        GUIdarklevel = GUIdarklevelconfirm;
        xmlDocument.LoadXml(editorbridge.m_text);
        GUIwindowType = 18;
        XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Region");
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            // These resets are overwritten right away, because GetAttribute returns an empty
            // string for a missing attribute. With several Region nodes, the fields end up holding
            // the last node's values.
            GUIleft = string.Empty;
            GUIright = string.Empty;
            GUItop = string.Empty;
            GUIbottom = string.Empty;
            GUIleft = (current as XmlElement).GetAttribute("left");
            UnityRuntimeServices.Update(enumerator, current);
            GUIright = (current as XmlElement).GetAttribute("right");
            UnityRuntimeServices.Update(enumerator, current);
            GUItop = (current as XmlElement).GetAttribute("top");
            UnityRuntimeServices.Update(enumerator, current);
            GUIbottom = (current as XmlElement).GetAttribute("bottom");
            UnityRuntimeServices.Update(enumerator, current);
        }
        xmlNodeList = xmlDocument.SelectNodes("//Scene");
        IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        while (enumerator2.MoveNext())
        {
            object current = enumerator2.Current;
            GUIxscale = (current as XmlElement).GetAttribute("xscale");
            UnityRuntimeServices.Update(enumerator2, current);
            GUImusic = (current as XmlElement).GetAttribute("music");
            UnityRuntimeServices.Update(enumerator2, current);
            GUIambiance = (current as XmlElement).GetAttribute("ambiance");
            UnityRuntimeServices.Update(enumerator2, current);
            // An empty SceneryName keeps the current bg. Otherwise bg is overwritten first, so
            // GUIwindowName below reads back the new name.
            if (SceneryName != string.Empty)
            {
                (current as XmlElement).SetAttribute("bg", SceneryName);
                UnityRuntimeServices.Update(enumerator2, current);
            }
            GUIwindowName = (current as XmlElement).GetAttribute("bg");
            UnityRuntimeServices.Update(enumerator2, current);
        }
        xmlNodeList = xmlDocument.SelectNodes("//Bonus");
        IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        while (enumerator3.MoveNext())
        {
            object current = enumerator3.Current;
            GUIropehigh = (current as XmlElement).GetAttribute("ropehigh");
            UnityRuntimeServices.Update(enumerator3, current);
            GUIropelow = (current as XmlElement).GetAttribute("ropelow");
            UnityRuntimeServices.Update(enumerator3, current);
        }
        // Only bg can change in this method, so saving and applying here pushes the background
        // choice, if one was made, to the editor.
        SaveXMLDocString(xmlDocument);
        editorbridge.applyButton();
        GUIposX = "-100";
        GUIposY = "-100";
        // Destroys each prefab listed in TweenPREFABS; the array still holds the destroyed
        // references afterwards.
        for (int i = 0; i < Extensions.get_length(TweenPREFABS); i++)
        {
            UnityEngine.Object.Destroy(TweenPREFABS[i]);
        }
    }

    public virtual void SelectGUIwindowType(string TheObjectsTypeName)
    {
        // 9999 remains when no name matches. The loop never breaks, so if a name appears twice,
        // the later index wins.
        GUIwindowType = 9999;
        int typeIndex = 0;
        while (typeIndex < Extensions.get_length(ObjTypeNames))
        {
            if (ObjTypeNames[typeIndex] == TheObjectsTypeName)
            {
                GUIwindowType = typeIndex;
            }
            typeIndex++;
        }
        // Several type indices share one window; for example, index 20 becomes 4 and index 25
        // becomes 2. Indices without a case, such as 0 or 3, keep their own index as the window
        // type.
        switch (GUIwindowType)
        {
            case 5:
            case 20:
            case 21:
            case 35:
            case 36:
                GUIwindowType = 4;
                break;
            case 19:
                GUIwindowType = 11;
                break;
            case 22:
                GUIwindowType = 8;
                break;
            case 23:
                GUIwindowType = 9;
                break;
            case 24:
                GUIwindowType = 10;
                break;
            case 25:
                GUIwindowType = 2;
                break;
            case 26:
                GUIwindowType = 1;
                break;
            case 27:
                GUIwindowType = 3;
                break;
            case 28:
                GUIwindowType = 12;
                break;
            case 29:
                GUIwindowType = 13;
                break;
            case 31:
                GUIwindowType = 7;
                break;
            case 2:
            case 33:
                // Types 2 and 33 share window 2, and this flag records which one was picked: 33
                // sets GUIpulleynocollider true and 2 sets it false.
                if (GUIwindowType == 33)
                {
                    GUIpulleynocollider = true;
                }
                else
                {
                    GUIpulleynocollider = false;
                }
                GUIwindowType = 2;
                break;
        }
    }

    public virtual void SelectHintWindow()
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(editorbridge.m_text);
        int hintFound = 0;
        XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Obj[@name='Hint']");
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        // Only whether there is at least one match counts; hintFound becomes 1 on the first hit.
        while (enumerator.MoveNext())
        {
            hintFound = 1;
        }
        // When no Hint exists, a default Hint with a two-checkpoint path from (0,0) to (1,0) is
        // appended to every Level and the document is saved. If a Hint already exists, nothing is
        // saved.
        if (hintFound == 0)
        {
            xmlNodeList = xmlDocument.SelectNodes("//Level");
            IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(xmlNodeList);
            while (enumerator2.MoveNext())
            {
                object current2 = enumerator2.Current;
                string text = "<Obj name=\"Hint\" type=\"Hint\" popup=\"0\" arrow=\"0\"><Path><Checkpoint x=\"0\" y=\"0\" /><Checkpoint x=\"1\" y=\"0\" /></Path></Obj>";
                // Parsing the fragment with a reader and ReadNode creates a node owned by
                // xmlDocument, which AppendChild needs; a node from another document would be
                // rejected.
                XmlTextReader xmlTextReader = new XmlTextReader(new StringReader(text));
                xmlTextReader.MoveToContent();
                XmlNode newChild = xmlDocument.ReadNode(xmlTextReader);
                (current2 as XmlElement).AppendChild(newChild);
                UnityRuntimeServices.Update(enumerator2, current2);
            }
            SaveXMLDocString(xmlDocument);
        }
        // The Hint object window opens whether or not a Hint was just added.
        SelectObjectWindow("Hint");
    }

    public virtual void ImportHint()
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(editorbridge.m_text);
        XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Obj[@name='Hint']");
        XmlNode xmlNode;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        // Every existing Hint is detached from its parent before a new one is built, so repeated
        // imports replace the hint instead of stacking copies.
        while (enumerator.MoveNext())
        {
            xmlNode = (XmlNode)RuntimeServices.Coerce(enumerator.Current, typeof(XmlNode));
            xmlNode.ParentNode.RemoveChild(xmlNode);
            UnityRuntimeServices.Update(enumerator, xmlNode);
        }
        xmlNodeList = xmlDocument.SelectNodes("//Level");
        IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(xmlNodeList);
        while (enumerator2.MoveNext())
        {
            object current = enumerator2.Current;
            // The checkpoint markup comes from printPath on the current screen cast to
            // CLevelScreen. It is placed between the Path tags, so it must be well-formed XML for
            // ReadNode to succeed.
            string text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("<Obj name=\"Hint\" type=\"Hint\" popup=\"0\" arrow=\"0\"><Path>", (CGameScreen.g as CLevelScreen).printPath()), "</Path></Obj>");
            XmlTextReader xmlTextReader = new XmlTextReader(new StringReader(text));
            xmlTextReader.MoveToContent();
            XmlNode newChild = xmlDocument.ReadNode(xmlTextReader);
            (current as XmlElement).AppendChild(newChild);
            UnityRuntimeServices.Update(enumerator2, current);
        }
        // Unlike SelectHintWindow, this method always saves the document and opens no window.
        SaveXMLDocString(xmlDocument);
    }
}
