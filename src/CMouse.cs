using UnityEngine;

/// <summary>
/// The pointer's state for this frame, read by the area buttons and the arrows. Updated before the
/// buttons; it also keeps which button the pointer is over.
/// </summary>
public class CMouse : MonoBehaviour
{
    public static CMouse g;
    // The level camera.
    public static Camera mainCam;
    public static bool mouseDown = false;
    public static bool mouseUp = false;
    // Set by the area button that claims a press, cleared on a new press.
    public static bool s_denyButton = false;
    public static Ray mouseGuiRay;
    // True between this frame's Update and LateUpdate, while mouseGuiRay is fresh.
    public static bool guiUpdated = false;

    static GameObject s_overButton;
    static float s_overZ;

    public Camera m_guiCamera;

    public void Awake()
    {
        g = this;
        mainCam = Camera.main;
    }

    public void Update()
    {
        mouseDown = Input.GetMouseButtonDown(0);
        mouseUp = Input.GetMouseButtonUp(0);
        if (mouseDown)
            s_denyButton = false;
        mouseGuiRay = m_guiCamera.ScreenPointToRay(Input.mousePosition);
        guiUpdated = true;
    }

    public void LateUpdate()
    {
        guiUpdated = false;
    }

    /// <summary>
    /// Distance from the level camera to the z = 0 plane.
    /// </summary>
    public float getZDist()
    {
        return Mathf.Abs(mainCam.transform.position.z);
    }

    /// <summary>
    /// A button claims the pointer at depth z, and the nearest claim wins; over false lets it go.
    /// </summary>
    public static void overButton(GameObject button, bool over, float z)
    {
        if (over)
        {
            if (s_overButton == null || s_overButton == button || z < s_overZ)
            {
                s_overButton = button;
                s_overZ = z;
            }
        }
        else if (s_overButton == button)
        {
            s_overButton = null;
        }
    }

    public static bool isOverButton(GameObject button)
    {
        return s_overButton != null && s_overButton == button;
    }
}
