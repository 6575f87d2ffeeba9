/*
 * Each frame swings the material's _GlowPower between 0.6 and 1.0, one cycle per 2.09 seconds.
 */
using UnityEngine;

namespace zentefen
{
    public class GlowWave : MonoBehaviour
    {
        [SerializeField] private Material material;

        private void Update()
        {
            material.SetFloat("_GlowPower", 0.8f + 0.2f * Mathf.Sin(Time.time * 3f));
        }
    }
}
