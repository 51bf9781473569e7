/*
 * Plays one-shot sound effects by spawning a copy of the soundFXObject AudioSource at a position,
 * playing the clip, and destroying the copy when the clip ends.
 */
using UnityEngine;

public class SoundFXManager : MonoBehaviour
{
    public static SoundFXManager instance;
    [SerializeField] private AudioSource soundFXObject;


   private void Awake() {
       // Only the first instance is kept as the static instance.
       if(instance == null) {
        instance = this;
       }
   } 


   public void PlaySoundFXClip(AudioClip audioclip, Transform spawn, float volume) {


        //spawn in sound gameobject
        AudioSource audioSource = Instantiate(soundFXObject, spawn.position, Quaternion.identity);

        //assign the audioclip
        audioSource.clip = audioclip;

        //assign volume
        audioSource.volume = volume;
        //play sounds

        audioSource.Play();
        float clipLength = audioSource.clip.length;

        //destroy sound
        Destroy(audioSource.gameObject,clipLength);
   }



}
