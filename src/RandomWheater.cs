/*
 * Picks one of three weather objects at random on start. The first click stores the weather, the
 * plot's land state and this object's name in MgrData, shakes the object, and a second later loads
 * PlaneSelect for pesticide land or CarAssembly otherwise.
 */
using UnityEngine;
using System.Collections;

public enum WheaterType
{
    Sun,//晴天
    Wind,//刮风
    Rain//下雨
}
public class RandomWheater : MonoBehaviour
{
    public GameObject SunGm;
    public GameObject WindGm;
    public GameObject RainGm;
    public WheaterType wheater;   
    public SeleceLandState SceneLandState;

    /// <summary>
    /// Static, so one click on any instance blocks clicks on all of them until an instance's Start
    /// clears it again.
    /// </summary>
    static bool IsClick = false;
	// Use this for initialization
	void Start () {
        IsClick = false;
        // Integer Random.Range excludes its upper bound, so index is 0, 1 or 2 and exactly one
        // branch runs.
        int index = Random.Range(0, 3);
        if (index == 0)
        {
            SunGm.SetActive(true);
            WindGm.SetActive(false);
            RainGm.SetActive(false);
            wheater = WheaterType.Sun;
        }
        else if (index == 1)
        {
            WindGm.SetActive(true);
            SunGm.SetActive(false);
            RainGm.SetActive(false);
            wheater = WheaterType.Wind;
        }
        else if (index == 2)
        {
            RainGm.SetActive(true);
            WindGm.SetActive(false);
            SunGm.SetActive(false);
            wheater = WheaterType.Rain;
        }
	}

    void OnClick()
    {
        //屏蔽多次触发
        if (IsClick)
            return;
        App.MgrAudio.Play("click_touch_cartoon", false);

        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        // StartCoroutine runs this body synchronously up to the first yield, so the flag is
        // already set when OnClick returns. A second click in the same frame is therefore ignored.
        IsClick = true;
        App.MgrData.wheater = wheater;
        App.MgrData.landState = SceneLandState.landstate;
        App.MgrData.SceneName = gameObject.name;
        App.MgrTool.TweenShake(gameObject);
        yield return new WaitForSeconds(1f);
        switch (App.MgrData.landState)
        {
            case LandState.Waste:
            case LandState.Already:
            case LandState.harvest:
            default:
                App.MgrLevel.Load("CarAssembly", 0.5f, LoadType.LoadingCacheStreamFadeInAsync);
                break;           
            case LandState.Pesticide:           
                App.MgrLevel.Load("PlaneSelect", 0.5f, LoadType.LoadingCacheStreamFadeAsync);
                break;
        }
    }  
}
