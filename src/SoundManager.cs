/*
 * Plays sound effects only while music is enabled and keeps the on/off state in preferences. Start
 * reads the stored state into isMusic and labels the toggle, ToggleMusic flips the state and saves
 * it, and PlaySound checks isMusic on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SoundManager : MonoBehaviour
{
    public static bool isMusic;
    public AudioSource point;
    public AudioSource swipe;
    public AudioSource slowDown;
    public AudioSource gameOver;
    public AudioSource dontTap;
    public AudioSource cheerSound;
    
    public Text UISound;

    void Start()
    {
        // The stored value is inverted: 0, which is also what a missing preference reads as, means
        // on, and 1 means off.
        if (PlayerPrefs.GetInt("isMusic") == 0)
        {
            isMusic = true;
            UISound.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.music_on));
            // The object name records which key the label currently shows.
            UISound.gameObject.name = Localize.GetMemberName(() => Messages.music_on);
        }
        else
        {
            isMusic = false;
            UISound.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.music_off));
            UISound.gameObject.name = Localize.GetMemberName(() => Messages.music_off);
        }
    }

    public static void PlaySound(AudioSource audioSource)
    {
        // When music is off the call does nothing, so callers never need to check isMusic
        // themselves.
        if (isMusic)
        {
            audioSource.Play();
        }
    }
    
    /// <summary>
    /// The label, the saved preference and isMusic are all updated before the callback receives the
    /// new state: true when sound is now on.
    /// </summary>
    public static void ToggleMusic(Text label, Action<bool> isSoundON)
    {
        if (isMusic)
        {
            isMusic = false;            
            label.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.music_off));
            label.gameObject.name = Localize.GetMemberName(() => Messages.music_off);
            PlayerPrefs.SetInt("isMusic", 1);
            isSoundON(isMusic);
        }
        else
        {
            label.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.music_on));
            label.gameObject.name = Localize.GetMemberName(() => Messages.music_on);
            isMusic = true;
            PlayerPrefs.SetInt("isMusic", 0);
            isSoundON(isMusic);
        }
    }
}
