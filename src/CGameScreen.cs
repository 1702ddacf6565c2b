using UnityEngine;

/// <summary>
/// Base of the game's screens; the one awake last is the current screen.
/// </summary>
public class CGameScreen : MonoBehaviour
{
    public static CGameScreen g;

    AudioSource m_audio;

    public void Awake()
    {
        g = this;
    }

    /// <summary>
    /// Plays Resources/Sounds/name at the position with that volume and pitch.
    /// </summary>
    public void playSound(string name, float volume, Vector3 position, float pitch)
    {
        if (!m_audio)
        {
            GameObject obj = new GameObject("Sound");
            obj.transform.parent = transform;
            m_audio = obj.AddComponent<AudioSource>();
        }
        m_audio.transform.position = position;
        m_audio.clip = (AudioClip)Resources.Load("Sounds/" + name, typeof(AudioClip));
        m_audio.volume = volume;
        m_audio.pitch = pitch;
        m_audio.Play();
    }

    public virtual void buttonMouseDown(GameObject button)
    {
    }
}
