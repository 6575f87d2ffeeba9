/*
 * Passes a tap on one stage tile to the scene's StageSelectManager, found by object name, only
 * when the tile's Number does not exceed StageNumber_Max.
 */
using UnityEngine;
using DG.Tweening;

namespace zentefen{

public class StageSelectObjectManager : MonoBehaviour {
    
    public int Number;
    bool CanSelect;


    bool CheckCanDo(){
        if(StageSelectManager.StageNumber_Max < Number)return false;
        return true;
    }

    public void StageSelect(){
        if(CheckCanDo())GameObject.Find("StageSelectManager").GetComponent<StageSelectManager>().TouchStageNumber(Number);
    }
}

}
