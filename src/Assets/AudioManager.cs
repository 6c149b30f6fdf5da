/*
 * Keeps one shared volume level and applies it to every AudioSource found, once at start and again
 * whenever a UI callback passes a new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static float volumeLevel = 0.5f; // Уровень громкости по умолчанию

    public static void UpdateVolume()
    {
        // FindObjectsOfType skips inactive objects, so sources enabled later keep their own volume
        // until the next call.
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.volume = volumeLevel;
        }
    }

    public void OnVolumeChanged(float value)
    {
        volumeLevel = value;
        UpdateVolume();
    }

    private void Start()
    {
        UpdateVolume();
    }
}
