using UnityEngine;

/// <summary>
/// Plays the clips in sounds by name at a point in the world. Other scripts reach it through
/// Instance, set in Awake.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip[] sounds;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Plays the first clip with that name. A name with no clip plays nothing.
    /// </summary>
    public void PlaySound(string name, Vector3 position, float volume = 1f)
    {
        foreach (AudioClip clip in sounds)
        {
            if (clip.name == name)
            {
                AudioSource.PlayClipAtPoint(clip, position, volume);
                return;
            }
        }
    }
}
