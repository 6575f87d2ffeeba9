/*
 * Runs the player-count screen: DecideNumberOfPeople stores the choice in the static
 * NumberOfPeople, then fades out and loads the "Select" scene. The situation field gates that
 * choice, which works only while situation is title; picking a count sets it to loading, and
 * opening options sets it to options. Start fades the screen in, and ReturnToTitle fades out to
 * "title". The options and how-to panels work as on the stage select screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace zentefen{

public class TheNumberOfPeople : MonoBehaviour {

    /// <summary>
    /// Static so later scenes can read it after this scene unloads; it stays 1 until a choice is
    /// made.
    /// </summary>
    [System.NonSerialized]
    public static int NumberOfPeople =1;

    float alpha;
    [SerializeField]
    Material fadeMaterial;

    Situation situation;
    enum Situation{
        title,
        options,
        loading,
    }

    [SerializeField]
    GameObject CanvasSetting;
    
    [SerializeField]
    Material MosaicMaterial;

    [SerializeField]
    GameObject CanvasOptions, CanvasHowToPlay;
    [SerializeField]
    GameObject[] HatenaObjects;
    int HowToPlay_Page;
    

    /// <summary>
    /// The touch sound plays before the count is stored. Switching to loading makes repeat taps
    /// no-ops while the 0.5 s fade from 1 to 0 on _Threshold runs, and "Select" loads when the fade
    /// ends.
    /// </summary>
    public void DecideNumberOfPeople(int numberOfPeople){
        if(situation == Situation.title){
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();            
            NumberOfPeople = numberOfPeople;

            situation = Situation.loading;
            alpha = 1f;
            DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0f, 0.5f).SetEase(Ease.Linear)
            .OnUpdate(() => 
            {
                fadeMaterial.SetFloat("_Threshold",alpha);
            })
            .OnComplete(() => {
                SceneManager.LoadScene("Select");
            });
        }
            
    
    }

    public void ReturnToTitle(){
        alpha = 1f;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();            
        DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0f, 0.5f).SetEase(Ease.Linear)
        .OnUpdate(() => 
        {
            fadeMaterial.SetFloat("_Threshold",alpha);
        })
        .OnComplete(() => {
            SceneManager.LoadScene("title");
        });
    }

    /// <summary>
    /// Fades in by tweening _Threshold from 0 to 1 over 0.5 s; situation starts at its default,
    /// title.
    /// </summary>
    void Start () {
        CanvasSetting.SetActive(false);

        fadeMaterial.SetFloat("_Threshold",0);
        alpha = 0f;
        DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 1f, 0.5f).SetEase(Ease.Linear)
        .OnUpdate(() => 
        {
            fadeMaterial.SetFloat("_Threshold",alpha);
        });

    }

    public void StartOptions(){
        situation = Situation.options;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();      

        // The local alpha hides the field, so the blur tween does not touch the fade value.
        float alpha = 0;
        DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0.7f, 0.2f)
        .OnUpdate(() => 
        {
            MosaicMaterial.SetFloat("_blurSizeXY",alpha);
        });

        CanvasOptions.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
        CanvasOptions.transform.DOScale(new Vector3(1f,1f,1f),0.2f).SetEase(Ease.OutBack);

        CanvasSetting.SetActive(true);
        CanvasOptions.SetActive(true);
    }
    /// <summary>
    /// Resets the how-to pages to page 0 so the next visit starts there.
    /// </summary>
    public void CloseOptions(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();            
        situation = Situation.title;
        CanvasSetting.SetActive(false);
        CanvasOptions.SetActive(false);
        CanvasHowToPlay.SetActive(false);

        HatenaObjects[HowToPlay_Page].SetActive(false);
        HatenaObjects[0].SetActive(true);
        HowToPlay_Page = 0;

    }

    public void StartHowToPlay(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();           
        CanvasOptions.SetActive(false);
        CanvasHowToPlay.SetActive(true);
        HatenaObjects[0].SetActive(true);
    }

    /// <summary>
    /// Cycles through pages 0, 1, 2 and back to 0; HatenaObjects needs at least three entries.
    /// </summary>
    public void ChangeHowToPlayPage(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();   
        HatenaObjects[HowToPlay_Page].SetActive(false);
        HowToPlay_Page++;
        if(HowToPlay_Page == 3){
            HowToPlay_Page=0;
        }
        HatenaObjects[HowToPlay_Page].SetActive(true);
    }
}

}
