/*
 * Runs the map-select screen: map buttons, return, and the options and how-to-play panels. A
 * shared alpha field is tweened with DOTween into the fade material's _Threshold, rising from 0 to
 * 1 in Start and falling to 0 before each scene load. The situation field gates input, so once a
 * load starts, further map or return presses do nothing. Accepted presses play the touch sound
 * through the SoundManager object found by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

namespace zentefen
{
    public class SelectManager : MonoBehaviour
    {
        /// <summary>
        /// Static, so the chosen size survives the load of the Main scene; only DecideMapDimention
        /// writes it here.
        /// </summary>
        [System.NonSerialized]
        public static int MapDimention;

        /// <summary>
        /// Fade progress fed to _Threshold; Start raises it to 1, and the map and return fades
        /// lower it to 0.
        /// </summary>
        private float alpha;

        [SerializeField]
        Material fadeMaterial;

        private enum Situation
        {
            title,
            options,
            loading
        }

        Situation situation;

        [SerializeField]
        GameObject CanvasSetting;

        [SerializeField]
        Material MosaicMaterial;

        [SerializeField]
        GameObject CanvasOptions;

        [SerializeField]
        GameObject CanvasHowToPlay;

        [SerializeField]
        GameObject[] HatenaObjects;

        public void DecideMapDimention(int MapDimention)
        {
            // Only from the title state; switching to loading at once turns repeat presses and the
            // return button into no-ops.
            if (situation == Situation.title)
            {
                situation = Situation.loading;
                GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
                // Qualified because the parameter shadows the static field.
                SelectManager.MapDimention = MapDimention;
                // Fades from wherever alpha stands, normally 1 after Start's tween, down to 0 in
                // 0.5 s, then loads Main.
                DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0f, 0.5f)
                    .SetEase(Ease.Linear)
                    .OnUpdate(() =>
                    {
                        fadeMaterial.SetFloat("_Threshold", alpha);
                    })
                    .OnComplete(() =>
                    {
                        SceneManager.LoadScene("Main");
                    });
            }
        }

        public void ReturnToTitle()
        {
            // A load already under way, for a map or for this button, is left to finish alone.
            if (situation == Situation.loading)
            {
                return;
            }
            situation = Situation.loading;
            // Reset to 1 so the fade-out always spans its full range over 0.5 s.
            alpha = 1f;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
            DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0f, 0.5f)
                .SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    fadeMaterial.SetFloat("_Threshold", alpha);
                })
                .OnComplete(() =>
                {
                    // A player count of 0 or 1 returns to Title; any other count goes to the
                    // NumberOfPeople scene.
                    if (TheNumberOfPeople.NumberOfPeople == 0 || TheNumberOfPeople.NumberOfPeople == 1)
                    {
                        SceneManager.LoadScene("Title");
                    }
                    else
                    {
                        SceneManager.LoadScene("NumberOfPeople");
                    }
                });
        }

        public void StartOptions()
        {
            situation = Situation.options;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
            // A local, not the field, so the blur tween cannot disturb the fade threshold.
            float alpha = 0f;
            DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0.7f, 0.2f)
                    .OnUpdate(() =>
                    {
                        MosaicMaterial.SetFloat("_blurSizeXY", alpha);
                    });
            CanvasOptions.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            CanvasOptions.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);
            CanvasSetting.SetActive(true);
            CanvasOptions.SetActive(true);
        }

        public void CloseOptions()
        {
            situation = Situation.title;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
            CanvasSetting.SetActive(false);
            CanvasOptions.SetActive(false);
            CanvasHowToPlay.SetActive(false);
            // Hide whichever page was left showing before resetting to the first one.
            HatenaObjects[HowToPlay_Page].SetActive(false);
            HatenaObjects[0].SetActive(true);
            HowToPlay_Page = 0;
        }

        public void StartHowToPlay()
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
            CanvasOptions.SetActive(false);
            CanvasHowToPlay.SetActive(true);
            HatenaObjects[0].SetActive(true);
        }

        private int HowToPlay_Page;

        public void ChangeHowToPlayPage()
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
            HatenaObjects[HowToPlay_Page].SetActive(false);
            HowToPlay_Page++;
            // Wraps after three pages, e.g. 2 → 3 → 0, so HatenaObjects needs at least three
            // entries.
            if (HowToPlay_Page == 3) HowToPlay_Page = 0;
            HatenaObjects[HowToPlay_Page].SetActive(true);
        }

        // Start is called before the first frame update
        void Start()
        {
            CanvasSetting.SetActive(false);
            fadeMaterial.SetFloat("_Threshold", 0f);
            DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 1f, 0.5f)
                .SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    fadeMaterial.SetFloat("_Threshold", alpha);
                });
        }
    }
}
