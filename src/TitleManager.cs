using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace zentefen{

public class TitleManager : MonoBehaviour {

    /// <summary>
    /// Kept in a static field so the choice survives the scene loads: 1 is single play, 2 multiplayer.
    /// </summary>
    [System.NonSerialized]
    public static int kindOfGame;

    float alpha;
    [SerializeField]
    Material fadeMaterial;

    Situation situation;
    enum Situation{
        title,
        loading,
    }

    public void DecideKindOfGame(int kindOfGame){
        if(situation == Situation.title){
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
            TitleManager.kindOfGame = kindOfGame;
            // Single play is always one player, even after a multiplayer match.
            if(kindOfGame == 1)TheNumberOfPeople.NumberOfPeople = 1;

            // Switching to loading blocks a second pick while the fade-out runs.
            situation = Situation.loading;
            alpha = 1f;
            DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 0f, 0.5f).SetEase(Ease.Linear)
            .OnUpdate(() => 
            {
                fadeMaterial.SetFloat("_Threshold",alpha);
            })
            .OnComplete(() => {
                if(kindOfGame == 1)SceneManager.LoadScene("StageSelect");
                else SceneManager.LoadScene("NumberOfPeople");
            });
        }
    }

    void Start () {
        // Fades in from fully hidden, as the other scenes do.
        fadeMaterial.SetFloat("_Threshold",0);
        alpha = 0f;
        DOTween.To(() => alpha, (_alpha) => alpha = _alpha, 1f, 0.5f).SetEase(Ease.Linear)
        .OnUpdate(() => 
        {
            fadeMaterial.SetFloat("_Threshold",alpha);
        });
    }
}

}
