/*
 * Deletes an object from the level's XML text, then saves it, closes the menu and applies the
 * change through the editor bridge. XPathLiteral makes sure the object name is quoted safely
 * inside the XPath query, and Main sets up the bridge and the XML writer settings.
 */
using UnityEngine;
using System;
using System.Xml;

public partial class LevelEditorScript : MonoBehaviour
{
    public virtual void OBJECTDelete()
    {
        XmlDocument xmldoc = new XmlDocument();
        XmlNodeList xmlnode = null;
        xmldoc.LoadXml(editorbridge.m_text);
        switch (GUIwindowType)
        {
            // ObjLightInt and ObjLightPREVInt are reset to -1 only for window type 0: no light is
            // selected, and OnGUI does not reselect one at index -1.
            case 0:
                {
                    // Only the first Obj whose name attribute equals the window name is removed.
                    xmlnode = xmldoc.SelectNodes("//Obj[@name=" + XPathLiteral(GUIwindowName) + "]");
                    xmlnode[0].ParentNode.RemoveChild(xmlnode[0]);
                    ObjLightInt = -1;
                    ObjLightPREVInt = -1;
                    break;
                }

            // Window types 18, 1 and 3 remove nothing, yet the document is still saved and
            // applied.
            case 18:
                {
                    break;
                }

            case 1:
                {
                    break;
                }

            case 3:
                {
                    break;
                }

            default:
                 {
                    xmlnode = xmldoc.SelectNodes("//Obj[@name=" + XPathLiteral(GUIwindowName) + "]");
                    xmlnode[0].ParentNode.RemoveChild(xmlnode[0]);
                    break;
                }

        }
        SaveXMLDocString(xmldoc);
        CloseMenuWin();
        editorbridge.applyButton();
    }

    private static string XPathLiteral(string value)
    {
        if (value == null)
        {
            return "''";
        }
        if (!value.Contains("'"))
        {
            return "'" + value + "'";
        }
        if (!value.Contains("\""))
        {
            return "\"" + value + "\"";
        }
        // When the value has both quote kinds, each apostrophe becomes its own double-quoted
        // piece: a'b"c gives concat('a',"'",'b"c').
        return "concat('" + value.Replace("'", "',\"'\",'") + "')";
    }

    public virtual void Main()
    {
        // The as cast yields null if the found component is not a CEditorBridge.
        editorbridge = this.GetComponent("CEditorBridge") as CEditorBridge;
        wsettings.CloseOutput = true;
        wsettings.Indent = true;
        wsettings.IndentChars = "\t";
        wsettings.OmitXmlDeclaration = true;
    }
}
