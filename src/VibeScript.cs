using UnityEngine;
using UnityEngine.UI;

namespace zentefen
{
    public class VibeScript : MonoBehaviour
    {
        /// <summary>
        /// Kept in a static field so the setting holds across scenes. The clear screens vibrate only
        /// while it is on.
        /// </summary>
        [System.NonSerialized]
        public static bool Vibe_flag = true;

        private Toggle toggle;

        private void Start()
        {
            toggle = gameObject.GetComponent<Toggle>();
            // Shows the kept setting on the toggle.
            toggle.isOn = Vibe_flag;
        }

        public void ChangeVibe()
        {
            Vibe_flag = toggle.isOn;
        }
    }
}
