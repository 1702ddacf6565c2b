/// <summary>
/// Serializable Unity component holding two integers and two strings; the constructor starts both
/// strings empty, and Update and Main do nothing.
/// </summary>
[System.Serializable]
public class EditorButton : UnityEngine.MonoBehaviour {
    public int button_type;
    public string item_default;
    public string type_name;
    public int usefull_num;
    public EditorButton() {
        item_default = string.Empty;
        type_name = string.Empty;
    }
    public void Update() {
    }
    public void Main() {
    }
}
