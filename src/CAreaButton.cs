/*
 * Makes this object's collider a clickable area. Each frame after CMouse refreshes its GUI state,
 * it raycasts the GUI mouse ray against the collider. A press inside records a pending click and
 * registers the object as the hovered button. A release inside completes the click only if the
 * press also started inside and CMouse still reports this object as hovered; the click then goes
 * to the current game screen.
 */
using UnityEngine;

public class CAreaButton : MonoBehaviour
{
    bool m_inside = false;
    bool m_fullClick = false;

    public bool m_enabled = true;
    public bool m_audio = true;

    public void Update()
    {
        // Waits until CMouse has refreshed its GUI ray and button flags, so the values read below
        // match this frame.
        if (!m_enabled || !CMouse.guiUpdated)
            return;

        RaycastHit hit;
        if (collider.Raycast(CMouse.mouseGuiRay, out hit, 10))
        {
            if (CMouse.mouseDown)
            {
                // Sets the shared CMouse flag and registers this object as hovered at its
                // collider's z before mouseDown records the press.
                CMouse.s_denyButton = true;
                CMouse.overButton(gameObject, true, hit.collider.transform.position.z);
                mouseDown();
            }
            else if (CMouse.mouseUp) mouseUp();
            m_inside = true;
        }
        else if (m_inside)
        {
            // Runs only on the frame the pointer leaves. It drops the pending press, so dragging
            // out and back in before releasing yields no click.
            m_inside = false;
            m_fullClick = false;
            CMouse.overButton(gameObject, false, 0);
        }
    }

    public void mouseDown()
    {
        if (!m_enabled)
            return;
        if (m_audio)
            CGameScreen.g.playSound("CLICK", 0.3f, Vector3.zero, 1);

        m_fullClick = true;
    }

    public void mouseUp()
    {
        if (!m_enabled)
            return;
        // The flag is cleared before the hover check, so one press produces at most one click,
        // even when the click is denied.
        if (m_fullClick && CGameScreen.g != null)
        {
            m_fullClick = false;
            if (CMouse.isOverButton(gameObject))
            {
                if (CGameState.DEBUG_MODE)
                    Debug.Log("AreaButton clicked " + name);
                CGameScreen.g.buttonMouseDown(gameObject);
                // Unregisters the hover once the click has been forwarded.
                CMouse.overButton(gameObject, false, 0);
            }
            else 
            {
                if (CGameState.DEBUG_MODE)
                    Debug.Log("AreaButton denied " + name);
            }
        }
    }
}
