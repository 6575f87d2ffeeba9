/*
 * Links a UI slider to BGM volume: Start seeds the slider from SoundManager's stored value, and
 * each MoveSlider call passes the new value to SoundVolume on CanvasSetting.
 */
using UnityEngine;
using UnityEngine.UI;

namespace zentefen
{
    public class SliderScript_BGM : MonoBehaviour
    {
        private Slider slider;
        private SoundVolume soundVolume;

        private void Start()
        {
            soundVolume = GameObject.Find("CanvasSetting").GetComponent<SoundVolume>();
            slider = gameObject.GetComponent<Slider>();
            slider.value = GameObject.Find("SoundManager").GetComponent<SoundManager>().soundvolume_BGM;
        }

        public void MoveSlider()
        {
            soundVolume.ChangeBGMVolume(slider.value);
        }
    }
}
