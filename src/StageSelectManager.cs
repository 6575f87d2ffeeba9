/*
 * Drives the stage select screen: it pages through stages nine at a time, tints each slot by saved
 * progress, and fades into the "Main" scene with the chosen number in the static StageNumber.
 * Start reads StageNumber_Max from PlayerPrefs, opens on the page holding it and draws the slots.
 * RightMethod and LeftMethod slide the nine slots out and back in while StageNumber_Setting
 * redraws them. The situation field gates input: paging and stage choice act only while it is
 * title, it becomes loading during slides and fades, and it is options while the settings canvas
 * is open.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

namespace zentefen{

public class StageSelectManager : MonoBehaviour {

    /// <summary>
    /// Static so the "Main" scene can read the chosen stage after this scene unloads;
    /// DecideStageNumber sets it just before the scene change.
    /// </summary>
    [System.NonSerialized]
    public static int StageNumber;
    
    /// <summary>
    /// 1-based page index; page p shows stages 9*(p-1)+1 to 9*p, so page 2 shows 10 to 18.
    /// </summary>
    int page;

    float alpha;
    [SerializeField]
    Material fadeMaterial;

    /// <summary>
    /// Highest unlocked stage, read from PlayerPrefs in Start, or 1 when no save exists; slots
    /// numbered above it are drawn dim, and StageSelectObjectManager refuses them.
    /// </summary>
    [System.NonSerialized]
    public static int StageNumber_Max;
    [System.NonSerialized]
    public static int Stage_Final=50;


    /// <summary>
    /// Starts at the enum default, its first member title, so input is accepted from the first
    /// frame.
    /// </summary>
    Situation situation;
    enum Situation{
        title,
        options,
        loading,
    }
    
    [SerializeField]
    GameObject[] StageObjects;
    [SerializeField]
    GameObject PageObject;

    [SerializeField]
    GameObject CanvasSetting;

    const int PageSize = 5;

    [SerializeField]
    Material MosaicMaterial;

    [SerializeField]
    GameObject CanvasOptions, CanvasHowToPlay;
    [SerializeField]
    GameObject[] HatenaObjects;
    /// <summary>
    /// Index into HatenaObjects of the how-to page on screen; it cycles 0, 1, 2 and is reset to 0
    /// when the options close.
    /// </summary>
    int HowToPlay_Page;
    
    /// <summary>
    /// Ignored unless situation is title; switching to loading at once turns later taps and page
    /// slides into no-ops until the scene changes.
    /// </summary>
    void DecideStageNumber(int stageNumber){
        if(situation == Situation.title){
            StageNumber = stageNumber;

            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();

            situation = Situation.loading;
            alpha = 1f;
            // Tweens alpha from 1 to 0 over 0.5 s, pushes each value to the fade shader's
            // _Threshold, and loads "Main" only after the fade finishes.
            DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0f, 0.5f).SetEase(Ease.Linear)
            .OnUpdate(() => 
            {
                fadeMaterial.SetFloat("_Threshold",alpha);
            })
            .OnComplete(() => {
                SceneManager.LoadScene("Main");
            });
        }
    }
    /// <summary>
    /// Public entry used by the stage tiles; the situation check is done in DecideStageNumber.
    /// </summary>
    public void TouchStageNumber(int stageNumber){
        DecideStageNumber(stageNumber);
    }

    /// <summary>
    /// Uses the same 0.5 s fade-out as a stage choice, but ends in the "title" scene and leaves
    /// situation unchanged.
    /// </summary>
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
    /// Redraws all nine slots for the current page: each label and Number gets 9*(page-1)+(i+1),
    /// and the colours follow how that number compares with StageNumber_Max. Needs at least nine
    /// StageObjects, each with StageNumber and back children.
    /// </summary>
    void StageNumber_Setting(){
        PageObject.GetComponent<TextMeshProUGUI>().text = page + "";
        for(int i=0;i<9;i++){
            StageObjects[i].transform.Find("StageNumber").gameObject.GetComponent<TextMeshProUGUI>().text = 9 * (page-1) + (i+1) + "";
            StageObjects[i].GetComponent<StageSelectObjectManager>().Number = 9 * (page-1) + (i+1);
            // Below the max, a slot is cleared only if PlayerPrefs key StageNumber_Com_N holds 1;
            // a missing key reads as -1, so it counts as uncleared. With Max 12 on page 2, slots
            // 10 and 11 fall here, 12 takes the next branch, and 13 to 18 are dim.
            if(9 * (page-1) + (i+1) < StageNumber_Max){
                Debug.Log("Check StageNumber_Com_" + (9 * (page-1) + (i+1)) + " "  + PlayerPrefs.HasKey("StageNumber_Complete_" + 9 * (page-1) + (i+1)));
                if(PlayerPrefs.GetInt("StageNumber_Com_" + (9 * (page-1) + (i+1)),-1) == 1){
                    //クリア済の場合は黄背景
                    StageObjects[i].GetComponent<Image>().color = new Color(1,1,1,0.941176470588f);
                    StageObjects[i].transform.Find("StageNumber").gameObject.GetComponent<TextMeshProUGUI>().color = new Color(1,1,1,1);
                    StageObjects[i].transform.Find("back").gameObject.GetComponent<Image>().color = new Color(1,1,0,0.196078431373f);
                }else{
                    //未クリアの場合は赤背景
                    StageObjects[i].GetComponent<Image>().color = new Color(1,1,1,0.941176470588f);
                    StageObjects[i].transform.Find("StageNumber").gameObject.GetComponent<TextMeshProUGUI>().color = new Color(1,1,1,1);
                    StageObjects[i].transform.Find("back").gameObject.GetComponent<Image>().color = new Color(1,0.3254902f,0.325490196078f,0.196078431373f);
                }
            }else if(9 * (page-1) + (i+1) == StageNumber_Max){
                //解放済の場合は白背景
                StageObjects[i].GetComponent<Image>().color = new Color(1,1,1,1);
                StageObjects[i].transform.Find("StageNumber").gameObject.GetComponent<TextMeshProUGUI>().color = new Color(1,1,1,1);
                StageObjects[i].transform.Find("back").gameObject.GetComponent<Image>().color = new Color(1,1,1,0);
            }else{
                //未解放の場合は透明背景
                StageObjects[i].GetComponent<Image>().color = new Color(1,1,1,0.3137254902f);
                StageObjects[i].transform.Find("StageNumber").gameObject.GetComponent<TextMeshProUGUI>().color = new Color(1,1,1,0.3137254902f);
                StageObjects[i].transform.Find("back").gameObject.GetComponent<Image>().color = new Color(0.39215686275f,0.384313725490f,1,0.0784313725490f);
            }
        }
    }
    /// <summary>
    /// Advances one page and wraps from the last page, ceil(StageNumber_Max/9), back to 1; Max 20
    /// gives 3 pages, so page 3 goes to 1.
    /// </summary>
    public void RightMethod(){
        if(situation == Situation.title){
            // Blocks taps and further paging until a slide-in completes.
            situation = Situation.loading;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();      
            Debug.Log("Right");
            if(page == Mathf.CeilToInt(StageNumber_Max/9f))page = 1;
            else page++;

            for(int i=0;i<9;i++){
                StageObjects[i].GetComponent<StageSelectObjectManager>().Number = 9 * (page-1) + (i+1);
                // j equals (i+1) % 9, so slot i's callback brings back slot i+1 and slot 8's
                // callback brings back slot 0; every slot slides in once.
                int j = StageObjects[i].GetComponent<StageSelectObjectManager>().Number % 9;
                
                StageObjects[i].GetComponent<RectTransform>().DOLocalMoveX(-600, 0.1f).SetEase(Ease.InFlash)
                .OnComplete(() => {
                    // Parks all slots off-screen at x 600 so they enter from the right.
                    for(int k=0;k<9;k++){
                        StageObjects[k].GetComponent<RectTransform>().localPosition = new Vector3(
                        600,
                        StageObjects[k].GetComponent<RectTransform>().localPosition.y,
                        StageObjects[k].GetComponent<RectTransform>().localPosition.z
                        );
                    }
                    // The target x is -200, 0 or 200 by j % 3, which lays the slots out in three
                    // columns; for example, j 4 goes to 0. Each finished slide sets situation back
                    // to title.
                    StageObjects[j].GetComponent<RectTransform>().DOLocalMoveX(j % 3 * 200 -200, 0.1f).SetEase(Ease.InFlash)
                    .OnComplete(() => {
                        situation = Situation.title;
                    });
                    // Labels and colours are redrawn once, in slot 8's callback, while the slots
                    // are off-screen; page was already updated above.
                    if(j==0)StageNumber_Setting();
                });
            }
        }
    }   
    /// <summary>
    /// Mirror of RightMethod: goes back a page, wrapping from page 1 to the last, and slides slots
    /// out to the right and back in from x -600.
    /// </summary>
    public void LeftMethod(){
        if(situation == Situation.title){
            situation = Situation.loading;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();      
            Debug.Log("Left");
            if(page==1)page = Mathf.CeilToInt(StageNumber_Max/9f);
            else page--;

            for(int i=0;i<9;i++){
                StageObjects[i].GetComponent<StageSelectObjectManager>().Number = 9 * (page-1) + (i+1);
                int j = StageObjects[i].GetComponent<StageSelectObjectManager>().Number % 9;
                
                StageObjects[i].GetComponent<RectTransform>().DOLocalMoveX(600,0.1f).SetEase(Ease.InFlash)
                .OnComplete(() => {
                    for(int k=0;k<9;k++){
                        StageObjects[k].GetComponent<RectTransform>().localPosition = new Vector3(
                        -600,
                        StageObjects[k].GetComponent<RectTransform>().localPosition.y,
                        StageObjects[k].GetComponent<RectTransform>().localPosition.z
                        );
                    }
                    StageObjects[j].GetComponent<RectTransform>().DOLocalMoveX(j % 3 * 200 -200, 0.1f).SetEase(Ease.InFlash)
                    .OnComplete(() => {
                        situation = Situation.title;
                    });
                    if(j==0)StageNumber_Setting();
            });
            }
        }
    }   
    /// <summary>
    /// Fades in by tweening _Threshold from 0 to 1, then loads the unlock state and opens on the
    /// page that contains StageNumber_Max; Max 10 opens page 2.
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


        if(PlayerPrefs.HasKey("StageNumber_Max"))StageNumber_Max = PlayerPrefs.GetInt("StageNumber_Max");
        else{
            Debug.Log("create save data"); 
            StageNumber_Max = 1;
        }       
        page = Mathf.CeilToInt(StageNumber_Max/9f);

        StageNumber_Setting();
    
    }

    /// <summary>
    /// Setting situation to options stops stage taps and paging while the panel is open. The local
    /// alpha hides the field, so this blur tween (0 to 0.7 on _blurSizeXY over 0.2 s) leaves the
    /// fade value alone.
    /// </summary>
    public void StartOptions(){
        situation = Situation.options;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();      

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
    /// Returns situation to title and hides every panel; the how-to pages are reset so the next
    /// visit starts on page 0.
    /// </summary>
    public void CloseOptions(){
        situation = Situation.title;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();            
        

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
    /// Loops through the first three HatenaObjects, hiding the current page before showing the
    /// next; HatenaObjects needs at least three entries.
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
