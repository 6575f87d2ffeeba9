/*
 * Stores a slider value in SoundManager and maps it linearly to decibels on the AudioMixer: 1
 * gives 0 dB, 0.5 gives -40 dB, and 0 gives -80 dB.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace zentefen
{
    public class SoundVolume : MonoBehaviour
    {
        [SerializeField] private AudioMixer audioMixer;

        public void ChangeBGMVolume(float volume)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().soundvolume_BGM = volume;
            audioMixer.SetFloat("BGM_Volume", (volume * 80) - 80);
        }

        public void ChangeSEVolume(float volume)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().soundvolume_SE = volume;
            audioMixer.SetFloat("SE_Volume", (volume * 80) - 80);
        }
    }
}
