using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The level screen: builds the level's objects from its XML, and while the level plays shows the
/// tutorial arrows and records the pointer's path for the editor's Import Hint.
/// </summary>
public class CLevelScreen : CGameScreen
{
    public const float POINTER_TIME = 20;
    public const float GUIDE_TIME = 20;
    public const float PATH_STEP = 0.5f;

    // Scene references: the hint button, and the arrow prefab the pointer and guide are made from.
    public GameObject m_hintButton;
    public GameObject m_arrowPrefab;

    // Whether the level holds a Hint.
    public bool m_tutorialLevel = false;

    bool m_playing = false;
    List<GameObject> m_objects = new List<GameObject>();
    Vector3[] m_hintPath = new Vector3[0];
    CArrow m_pointer;
    CArrow m_guide;
    List<Vector3> m_path = new List<Vector3>();
    bool m_recording = false;

    /// <summary>
    /// Rebuilds the level from its XML: laid out for editing, or playing when staticDecode is false.
    /// </summary>
    public void loadLevel(string text, bool staticDecode)
    {
        foreach (GameObject obj in m_objects)
            Destroy(obj);
        m_objects.Clear();
        if (m_pointer)
            m_pointer.closeArrow();
        if (m_guide)
            m_guide.closeArrow();

        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(text);
        buildObjects(doc.DocumentElement, null);

        XmlNodeList checkpoints = doc.SelectNodes("//Obj[@type='Hint']/Path/Checkpoint");
        m_hintPath = new Vector3[checkpoints.Count];
        for (int i = 0; i < checkpoints.Count; i++)
            m_hintPath[i] = new Vector3(readFloat(checkpoints[i], "x"), readFloat(checkpoints[i], "y"), 0);
        m_tutorialLevel = doc.SelectSingleNode("//Obj[@type='Hint']") != null;

        m_playing = !staticDecode;
        if (m_playing)
        {
            m_path.Clear();
            m_recording = false;
            CGameState.g.m_hintShown = false;
            if (m_tutorialLevel && m_hintPath.Length > 0)
            {
                m_pointer = newArrow();
                m_pointer.setArrow(m_hintPath[0], 0, String.Empty, POINTER_TIME, true, false);
                m_pointer.setDelayedHint();
            }
        }
    }

    void buildObjects(XmlNode node, Transform parent)
    {
        foreach (XmlNode child in node.ChildNodes)
        {
            if (child.Name != "Obj")
                continue;
            GameObject obj = new GameObject("Objects/" + (child as XmlElement).GetAttribute("name"));
            obj.AddComponent<BoxCollider>();
            obj.transform.parent = parent;
            obj.transform.localPosition = new Vector3(readFloat(child, "x"), readFloat(child, "y"), readFloat(child, "z"));
            m_objects.Add(obj);
            buildObjects(child, obj.transform);
        }
    }

    // A missing coordinate is 0.
    static float readFloat(XmlNode node, string attribute)
    {
        string value = (node as XmlElement).GetAttribute(attribute);
        return value == string.Empty ? 0 : UnityBuiltins.parseFloat(value);
    }

    CArrow newArrow()
    {
        return (Instantiate(m_arrowPrefab) as GameObject).GetComponent<CArrow>();
    }

    /// <summary>
    /// Shows the hint: the pointer goes, and a guide arrow runs along the Hint's whole Path.
    /// </summary>
    public void showHint()
    {
        CGameState.g.m_hintShown = true;
        if (m_pointer)
            m_pointer.closeArrow();
        if (m_hintPath.Length > 1)
        {
            m_guide = newArrow();
            m_guide.setArrow(m_hintPath, GUIDE_TIME, false);
        }
    }

    public void endGuideTween()
    {
        if (m_guide)
            m_guide.closeArrow();
    }

    public override void buttonMouseDown(GameObject button)
    {
        if (button == m_hintButton && m_playing)
            showHint();
    }

    /// <summary>
    /// Records the pointer while the level plays: a press that no area button claimed starts the
    /// path when none is recorded yet, and while it is held a point is added each time the pointer
    /// has moved PATH_STEP from the last one. Runs after the buttons' Update.
    /// </summary>
    public void LateUpdate()
    {
        if (!m_playing)
            return;
        Vector3 p = CMouse.mainCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, CMouse.g.getZDist()));
        p.z = 0;
        if (CMouse.mouseDown && !CMouse.s_denyButton && m_path.Count == 0)
        {
            m_path.Add(p);
            m_recording = true;
        }
        else if (m_recording && Input.GetMouseButton(0))
        {
            if ((p - m_path[m_path.Count - 1]).sqrMagnitude >= PATH_STEP * PATH_STEP)
                m_path.Add(p);
        }
        else
        {
            m_recording = false;
        }
    }

    /// <summary>
    /// The recorded path as Checkpoint elements, rounded to tenths.
    /// </summary>
    public string printPath()
    {
        string text = string.Empty;
        foreach (Vector3 p in m_path)
            text += "<Checkpoint x=\"" + round(p.x) + "\" y=\"" + round(p.y) + "\" />";
        return text;
    }

    static string round(float value)
    {
        return (Mathf.Round(value * 10) / 10).ToString(CultureInfo.InvariantCulture);
    }
}
