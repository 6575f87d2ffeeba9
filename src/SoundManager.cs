/*
 * Holds the game's sound-effect clips on a GameObject kept across scene loads, plus the BGM and SE
 * volume values that the sliders read back. Each Play method puts its clip on one AudioSource and
 * plays it. Most share source 1, so a new sound there cuts off the last one, while the two clear
 * sounds have sources 2 and 3 to themselves.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    [SerializeField] private AudioClip touch_SE;
    [SerializeField] private AudioClip cansel_SE;
    [SerializeField] private AudioClip fireSE_1;
    [SerializeField] private AudioClip fireSE_2;
    [SerializeField] private AudioClip clear_SE;
    [SerializeField] private AudioClip clear_touch_SE;
    [SerializeField] private AudioClip place_SE;

    /// <summary>
    /// Filled in Start from the object's AudioSource components in their order, so at least four
    /// are needed before any Play call.
    /// </summary>
    private AudioSource[] audioSource; //0:BGM 1:SE 2:SE_clear 3:SE_touch

    [System.NonSerialized]
    public float soundvolume_BGM = 1, soundvolume_SE = 1;

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        audioSource = gameObject.GetComponents<AudioSource>();
    }

    public void Play_TouchSE()
    {
        audioSource[1].clip = touch_SE;
        audioSource[1].Play();
    }

    public void Play_CancelSE()
    {
        audioSource[1].clip = cansel_SE;
        audioSource[1].Play();
    }

    public void Play_fireSE_1()
    {
        audioSource[1].clip = fireSE_1;
        audioSource[1].Play();
    }

    public void Play_fireSE_2()
    {
        audioSource[1].clip = fireSE_2;
        audioSource[1].Play();
    }

    public void Play_clearSE()
    {
        audioSource[2].clip = clear_SE;
        audioSource[2].Play();
    }

    public void Play_clear_touch_SE()
    {
        audioSource[3].clip = clear_touch_SE;
        audioSource[3].Play();
    }

    public void Play_place_SE()
    {
        audioSource[1].clip = place_SE;
        audioSource[1].Play();
    }
}
