/*
 * Shows an arrow glyph, held by a TextMesh child named "arrow", that points at a spot, follows a
 * transform, or travels along a path with iTween. One setArrow overload must run first: it caches
 * the transforms, turns the angle into a direction, places the object and arms the timers. Update
 * then waits out the fade-in delay and spawns an optional text bubble. It fades the arrow in while
 * sliding it along its direction, bobs it once it is fully shown, switches blink characters and
 * can trigger a tutorial hint. closeArrow only sets a flag, and Update then fades the arrow out
 * and destroys it.
 */
using UnityEngine;
using System;

public class CArrow : MonoBehaviour
{
    protected static int s_counter = 0;

    public const float SINE_DIST = 0.13f;
    public const float BUBBLE_DIST = 1.9f;
    public const float HINT_TIME = 1.5f;
    public const float FADEIN_TIME = .25f;
    public const float FADE_SPEED = 0.05f;
    public const float BLINK_TIME = 2.5f;
    public const float BLINK_DURATION = 1.5f;
    public const float BLINK_FREQ = 0.33f;
    public const float TWEEN_DIST = 0.7f;
    public const float TIME_PER_SECTION = 0.75f;
    public const float PATH_WAIT_TIME = 0.45f;
    public const float NEW_Z = -1.05f;

    /// <summary>
    /// Single characters of this string are shown by the arrow's TextMesh, and Update picks the
    /// index.
    /// </summary>
    public string m_letters = "@A";
    public float m_angleOffset = 45;
    public float m_yOffset = 0.7f;

    protected bool m_closed = false;
    protected float m_fade;
    protected float m_arrowOffset;
    protected float m_fadeInTime;
    protected bool m_tweening = false;

    protected Transform m_xform;
    protected Transform m_arrowXform;
    protected Transform m_followXform;
    protected Vector3 m_followOffset;
    bool m_blinkMode = false;
    /// <summary>
    /// Starts at -1 so the first Update always writes the text.
    /// </summary>
    protected int m_letterIndex = -1;
    float m_endTime;
    /// <summary>
    /// A value of -1 disables each of these timers; otherwise they are compared with Time.time.
    /// </summary>
    float m_hintTime = -1;
    float m_blinkTime = -1;
    float m_blinkStopTime = -1;

    /// <summary>
    /// The unit direction (m_cos, m_sin) offsets the arrow and places the bubble. For ang = 0,
    /// m_angle is -90, so the direction is (0, -1) and the arrow sits 0.7 below the pivot.
    /// </summary>
    protected float m_angle;
    protected float m_sin;
    protected float m_cos;
    protected string m_str;

    public GameObject m_textBubbleObject;
    [HideInInspector]
    public bool m_fwdFadeOut;

    public void setArrow(Vector2 pointat, float ang, string str, float maxtime, bool blink, bool reflect)
    {
        m_xform = transform;
        m_arrowXform = m_xform.Find("arrow");
        // Keeps the arrow hidden with empty text until the fade-in delay ends in Update.
        m_arrowXform.renderer.enabled = false;
        m_letterIndex = -1;
        m_arrowXform.GetComponent<TextMesh>().text = String.Empty;
        // Calling setArrow after closeArrow destroys the arrow instead of repositioning it.
        if (m_closed)
        {
            endCloseArrow();
            return;
        }
        m_angle = -ang - 90;
        m_sin = Mathf.Sin(m_angle * Mathf.Deg2Rad);
        m_cos = Mathf.Cos(m_angle * Mathf.Deg2Rad);
        m_arrowXform.rotation = Quaternion.AngleAxis(-ang + m_angleOffset, Vector3.forward);
        Vector2 v = new Vector2(m_cos, m_sin) * m_yOffset;
        m_arrowXform.localPosition = new Vector3(v.x, v.y, m_arrowXform.localPosition.z);
        m_str = str;
        if (reflect)
        {
            // Keeps the point's screen position but moves it to a depth of getZDist() + NEW_Z from
            // the camera.
            Vector3 p = CMouse.mainCam.WorldToScreenPoint(pointat);
            m_xform.position = CMouse.mainCam.ScreenToWorldPoint(new Vector3(p.x, p.y, CMouse.g.getZDist() + NEW_Z));
        }
        else
        {
            m_xform.position = (Vector3)pointat + new Vector3(0, 0, NEW_Z);
        }

        m_xform.parent = CGameScreen.g.transform;

        m_endTime = Time.time + maxtime;
        if (blink)
        {
            m_blinkTime = Time.time + BLINK_TIME;
            m_blinkStopTime = m_blinkTime + BLINK_DURATION;
        }

        m_fadeInTime = Time.time + FADEIN_TIME;
        // The immediate Update returns early, because m_fadeInTime still lies FADEIN_TIME in the
        // future.
        Update();
    }


    public void setArrow(Transform xf, float ang, string str, Vector3 off, float maxtime, bool blink, bool reflect)
    {
        setArrow(xf.position + off, ang, str, maxtime, blink, reflect);
        m_followXform = xf;
        // The offset is taken after positioning, so following keeps any reflection and the NEW_Z
        // shift.
        m_followOffset = m_xform.position - m_followXform.position;
    }

    public void setArrow(Vector3[] path, float maxtime, bool blink)
    {
        // Starts at the first point with angle 0 and no text, and each later point is projected to
        // the same camera depth.
        setArrow(path[0], 0, String.Empty, maxtime, blink, false);
        Vector3[] ps = new Vector3[path.Length - 1];
        for (int q = 0; q < ps.Length; q++)
        {
            Vector3 p = CMouse.mainCam.WorldToScreenPoint((Vector3)(Vector2)path[q + 1]);
            ps[q] = CMouse.mainCam.ScreenToWorldPoint(new Vector3(p.x, p.y, CMouse.g.getZDist() + NEW_Z));
        }

        // Each section takes 0.75 s, so 3 path points give 2 sections and 1.5 s. The start is
        // delayed by TWEEN_DIST seconds.
        float time = ps.Length * TIME_PER_SECTION;
        if (ps.Length == 1)
        {
            iTween.MoveTo(gameObject, iTween.Hash("Time", time, "delay", TWEEN_DIST, "position", ps[0], "oncomplete", "endTween", "oncompletetarget", gameObject, "easeType", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("Time", time, "delay", TWEEN_DIST, "path", ps, "oncomplete", "endTween", "oncompletetarget", gameObject, "easeType", iTween.EaseType.linear));
        }
        // While tweening, Update leaves the arrow's local offset alone, and endCloseArrow stops
        // the tween first.
        m_tweening = true;
    }

    public void setDelayedHint()
    {
        // The hint is armed only on tutorial levels where no hint has been shown yet; Update fires
        // it HINT_TIME later.
        if ((CGameScreen.g as CLevelScreen).m_tutorialLevel && !CGameState.g.m_hintShown)
        {
            m_hintTime = Time.time + HINT_TIME;
        }
    }

    public void closeArrow()
    {
        m_closed = true;
    }

    protected void endCloseArrow()
    {
        if (m_tweening)
        {
            iTween.Stop(gameObject);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// iTween calls this by name when the tween completes.
    /// </summary>
    void endTween()
    {
        (CGameScreen.g as CLevelScreen).endGuideTween();
    }

    public void Update()
    {
        float time = Time.time;

        if (m_fadeInTime >= 0)
        {
            if (time < m_fadeInTime)
                return;

            // Setting -1 makes this block run once: the arrow is revealed and any bubble is
            // spawned.
            m_fadeInTime = -1;

            m_arrowXform.renderer.enabled = true;

            if (m_textBubbleObject != null)
            {
                GameObject tbObj = Instantiate(m_textBubbleObject) as GameObject;
                TextMesh tm = tbObj.GetComponent<TextMesh>();
                if (tm != null)
                {
                    tm.text = m_str;
                }
                tbObj.transform.parent = m_xform;
                // The bubble goes BUBBLE_DIST along the pointing direction, nudged 0.05 toward the
                // camera.
                tbObj.transform.localPosition = new Vector3(m_cos, m_sin) * BUBBLE_DIST + new Vector3(0, 0, -0.05f);
            }
        }

        if (m_followXform != null)
        {
            m_xform.position = m_followXform.position + m_followOffset;
        }

        int li;
        if (m_fade == 1 && m_blinkMode)
        {
            // While blinking at full fade, the index switches between 1 and 2 each half period.
            // For example, at t = 0.1 the value 0.1/0.33 rounds to 0, giving 1, and at t = 0.2 it
            // rounds to 1, giving 2.
            li = 1 + Mathf.RoundToInt((Time.time / BLINK_FREQ) % 1.0f);
        }
        else
        {
            li = (int)Mathf.Clamp(Mathf.Floor(m_fade), 0, 1);
        }

        // Rewrites the TextMesh only when the chosen index changes.
        if (li != m_letterIndex)
        {
            m_letterIndex = li;
            m_arrowXform.GetComponent<TextMesh>().text = m_letters.Substring(li, 1);
        }

        if (!m_closed)
        {
            if (time > m_endTime)
            {
                closeArrow();
            }
            else
            {
                if (m_hintTime > 0 && time > m_hintTime)
                {
                    m_hintTime = -1;
                    if (!CGameState.g.m_hintShown)
                        (CGameScreen.g as CLevelScreen).showHint();
                }
                // Blinking starts BLINK_TIME (2.5 s) after setArrow and stops BLINK_DURATION (1.5
                // s) later.
                if (m_blinkTime > 0 && time > m_blinkTime)
                {
                    m_blinkMode = true;
                    m_blinkTime = -1;
                }
                if (m_blinkMode && m_blinkStopTime > 0 && time > m_blinkStopTime)
                {
                    m_blinkMode = false;
                    m_blinkStopTime = -1;
                }
            }
        }

        if (m_closed)
        {
            // Fade moves by deltaTime / 0.05 per frame, so a full fade takes 0.05 s, or about 3
            // frames at 60 fps. Reaching 0 destroys the object.
            if ((m_fade = Mathf.Clamp(m_fade - Time.deltaTime / FADE_SPEED, 0, 1)) == 0)
            {
                endCloseArrow();
                return;
            }
        }
        else if (m_fade < 1)
        {
            m_fade = Mathf.Clamp(m_fade + Time.deltaTime / FADE_SPEED, 0, 1);
        }
        else
        {
            // The bob period is 2π/12, about 0.52 s, and the offset ranges from 0 to 0.26.
            m_arrowOffset = SINE_DIST - Mathf.Sin(12 * time % (2 * Mathf.PI)) * SINE_DIST;
        }

        if (!m_tweening)
        {
            // During a fade, the arrow sits (1 - fade) × 0.7 further out; at fade 0.5 that is 0.35
            // extra. A closing arrow with m_fwdFadeOut slides inward instead.
            float fade = m_fade == 1 ? 0 : (1 - m_fade) * (m_fwdFadeOut && m_closed ? -TWEEN_DIST : TWEEN_DIST);
            Vector2 v = new Vector2(m_cos, m_sin) * (fade + m_arrowOffset + m_yOffset);
            m_arrowXform.localPosition = new Vector3(v.x, v.y, m_arrowXform.localPosition.z);
        }
    }
}
