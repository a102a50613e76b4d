/*
 * Holds the game's audio: random drag clips chosen by whether a piece is in the jar, random jar
 * hit clips, starting and stopping the background music, and a win sound. inJar is written by the
 * jar's outer trigger and read when a drag begins, so the clip reflects where the piece was
 * grabbed.
 */
using UnityEngine;

public class PlayDragSoundScript : MonoBehaviour
{
    [SerializeField] private AudioSource audioSource;
    private AudioClip audioClip;

    [SerializeField] private AudioSource hitAudioSource;
    private AudioClip hitAudioClip;

    [SerializeField] private AudioClip[] dragSounds;
    [SerializeField] private AudioClip[] jarDragSounds;
    [SerializeField] private AudioClip[] jarHitSounds;

    public bool inJar;

    [SerializeField] private AudioSource bgAudioSource;
    [SerializeField] private AudioClip bgStopAudioClip;

    [SerializeField] private AudioSource winAudioSource;

    // Start is called before the first frame update
    void Start()
    {
        inJar = false;
    }

    public void CheckDragSound()
    {
        if (inJar == false)
        {
            // Random.Range with int arguments excludes the upper bound, so any index from 0 to
            // Length-1 can come up; an empty array makes the lookup throw.
            int storedRandomAudio = Random.Range(0, dragSounds.Length);
            audioClip = dragSounds[storedRandomAudio];
            Debug.Log("NOTinjar");
        }
        else if (inJar == true)
        {
            int storedInJarRandomAudio = Random.Range(0, jarDragSounds.Length);
            audioClip = jarDragSounds[storedInJarRandomAudio];
            Debug.Log("injar");
        }
        PlayDragSound();
    }

    public void PlayDragSound()
    {
        audioSource.clip = audioClip;
        audioSource.PlayOneShot(audioClip);
    }

    public void PlayJarHitSound()
    {
        int storedRandomAudio = Random.Range(0, jarHitSounds.Length);
        hitAudioClip = jarHitSounds[storedRandomAudio];
        hitAudioSource.clip = hitAudioClip;
        hitAudioSource.PlayOneShot(hitAudioClip);
    }

    public void StartBGMusic()
    {
        bgAudioSource.Play();
    }

    public void StopBGMusic()
    {
        bgAudioSource.Stop();
        // After the music stops, the stop clip plays once through the same source.
        bgAudioSource.clip = bgStopAudioClip;
        bgAudioSource.PlayOneShot(bgStopAudioClip);
    }

    public void PlayWinSound()
    {
        winAudioSource.Play();
    }
}
