/*
 * Plays music on source Au1 and sound effects on source Au2. Playback is gated by the "Music" and
 * "Sound" PlayerPrefs flags, which hold "1" or "0". Start sets both flags to "1" on first run and
 * starts music clip 0. The static wrappers let other scripts reach the instance by finding the
 * object named AudioManager on every call.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    public AudioSource Au1, Au2;
    public AudioClip[] MusicClip, SoundFx;

    private void Start () {
        // An empty string means the key was never written, so both flags get their default
        // together.
        if (PlayerPrefs.GetString ("Music") == string.Empty) {
            PlayerPrefs.SetString ("Music", "1");
            PlayerPrefs.SetString ("Sound", "1");
        }
        if (PlayerPrefs.GetString ("Music")=="1") {
            PlayMusic (0);
            Au1.loop = true;
        }
    }

    private void Update () {

    }

    public void PlayMusic(int index)
    {
        if (PlayerPrefs.GetString ("Music") == "0") {
            return;
        }
        Au1.clip = MusicClip [index];
        // Only MusicClip[1] plays once; every other music clip loops.
        if (Au1.clip == MusicClip [1]) {
            Au1.loop = false;
        } else {
            Au1.loop = true;
        }
        Au1.Play ();
    }

    public void PlaySound(int index)
    {
        if (PlayerPrefs.GetString ("Sound") == "0") {
            return;
        }
        Au2.clip = SoundFx [index];
        Au2.Play ();
    }

    public void StopMusic()
    {
        Au1.Stop ();
    }

    public static void PlaySound_(int index)
    {
        // GameObject.Find only returns active objects, so the AudioManager object must be active
        // and named exactly that.
        GameObject.Find ("AudioManager").GetComponent<AudioManager> ().PlaySound (index);
    }

    public static void PlayMusic_(int index)
    {
        GameObject.Find ("AudioManager").GetComponent<AudioManager> ().PlayMusic (index);
    }

    public static void StopMusic_()
    {
        GameObject.Find ("AudioManager").GetComponent<AudioManager> ().StopMusic ();
    }
}
