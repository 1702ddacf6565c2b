// Replacement for iTween (the tweening library), which no package registry serves: MoveTo in a
// straight line or through a path at an even speed after a delay, then the oncomplete message;
// Stop ends an object's tweens. It runs as a component updated each frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    Vector3[] m_points;
    float m_time;
    float m_begin;
    string m_oncomplete;
    GameObject m_oncompleteTarget;
    /// <summary>The start point and the points to pass, fixed when the move begins.</summary>
    Vector3[] m_path;
    float m_length;

    /// <summary>
    /// Pairs of key and value; the keys are read whatever their case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.m_begin = Time.time + (args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0);
        tween.m_points = args.Contains("path") ? (Vector3[])args["path"] : new[] { (Vector3)args["position"] };
        tween.m_oncomplete = args["oncomplete"] as string;
        tween.m_oncompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
            Destroy(tween);
    }

    void Update()
    {
        float elapsed = Time.time - m_begin;
        if (elapsed < 0)
            return;
        if (m_path == null)
        {
            m_path = new Vector3[m_points.Length + 1];
            m_path[0] = transform.position;
            m_points.CopyTo(m_path, 1);
            for (int i = 1; i < m_path.Length; i++)
                m_length += (float)Math.Sqrt((m_path[i] - m_path[i - 1]).sqrMagnitude);
        }
        float left = Mathf.Clamp(m_time > 0 ? elapsed / m_time : 1, 0, 1) * m_length;
        Vector3 position = m_path[m_path.Length - 1];
        for (int i = 1; i < m_path.Length; i++)
        {
            float section = (float)Math.Sqrt((m_path[i] - m_path[i - 1]).sqrMagnitude);
            if (left <= section && section > 0)
            {
                position = m_path[i - 1] + (m_path[i] - m_path[i - 1]) * (left / section);
                break;
            }
            left -= section;
        }
        transform.position = position;
        if (elapsed >= m_time)
        {
            Destroy(this);
            if (m_oncomplete != null)
                m_oncompleteTarget.SendMessage(m_oncomplete);
        }
    }
}
