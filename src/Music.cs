/*
 * Plays random tracks back to back while Game_Statistic.Music is on, polling the AudioSource each
 * physics step and starting a new clip when the last one ends.
 */
using UnityEngine;

public class Music : MonoBehaviour
{

    public AudioClip[] Music_;
    public AudioClip LastMusic;
    public AudioClip Playnow;


    void Start()
    {
 
    }

    void FixedUpdate()
    {
        if(Game_Statistic.Music) {
            if(!audio.isPlaying)
        {
            if(LastMusic != null){
                LastMusic = Playnow;
            }
                Playnow = Music_[Random.Range(0, Music_.Length)];
                // Redraws until the pick differs from LastMusic, so a track does not play twice in
                // a row.
                while(Playnow == LastMusic) {
                    Playnow = Music_[Random.Range(0, Music_.Length)];
                }
            audio.clip = Playnow;
            audio.Play();
            LastMusic = Playnow;
        }
        }
    }
 
}
