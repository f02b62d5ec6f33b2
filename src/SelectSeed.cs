/*
 * Handles a click on a seed choice. It records the clicked object's name in the scene slot chosen
 * by SceneID and in App.MgrData; then Click fades the SpriteShade overlay and plays the selection
 * tweens backward. After the fade it returns the car to Normal state, starts GrowSeed on the car
 * tagged Grow, and tints every SeedTexture object and its child particles with the chosen seed's
 * color. The static Selected flag blocks further clicks while this runs.
 */
using UnityEngine;
using System.Collections;




public class SelectSeed : MonoBehaviour
{

    public static bool Selected = false;//检测已经选中就禁止重复选中
    private TweenScale _Ts;
    private TweenPosition _Tp;
    private GameObject _Ta;
    public TweenScale ts;
    public TweenPosition tp;
    // Use this for initialization
    void Start()
    {
        _Ta = GameObject.Find("SpriteShade");
        _Ts = GetComponent<TweenScale>();
        _Tp = GetComponent<TweenPosition>();
        // Cleared in Start because the static value outlives any one object.
        Selected = false;
    }

    GameObject[] _SeedTexturesGo;

    string ToolName;
    public string SceneID;
    private void OnClick()
    {
        // Any click while Selected is true is ignored.
        if (Selected)
        {
            return;
        }

        App.MgrAudio.Play("select-button", false, 1f, 1f);

        SaveSeedInfoByPrefab();

        StartCoroutine(Click());
    }

    //根据的数据是种子的游戏物体
    private void SaveSeedInfoByPrefab()
    {
        // SceneID "1" to "4" picks the slot; any other value stores nothing.
        if (SceneID == "1")
        {
            Camera.main.GetComponent<SceneData>().Scene1SeedName = this.gameObject.name;
        }

        if (SceneID == "2")
        {
            Camera.main.GetComponent<SceneData>().Scene2SeedName = this.gameObject.name;
        }

        if (SceneID == "3")
        {
            Camera.main.GetComponent<SceneData>().Scene3SeedName = this.gameObject.name;
        }

        if (SceneID == "4")
        {
            Camera.main.GetComponent<SceneData>().Scene4SeedName = this.gameObject.name;
        }

    }

    IEnumerator Click()
    {
        Selected = true;
        // A fresh TweenAlpha fades the overlay from 0.4 to 0 over 0.5 s, and the coroutine waits
        // that long before continuing.
        TweenAlpha ta = _Ta.AddComponent<TweenAlpha>();
        ta.from = 0.4f;
        ta.to = 0f;
        ta.PlayForward();
        ta.duration = 0.5f;

        // The position tweens are disabled and reset to their start before the scale tweens
        // reverse.
        _Tp.enabled = false;
        tp.enabled = false;
        _Tp.ResetToBeginning();
        tp.ResetToBeginning();


        ts.PlayReverse();

        _Ts.PlayReverse();

        App.MgrData.SeedName = name;

        yield return new WaitForSeconds(ta.duration);

        // Clicks are accepted again once the fade ends.
        Selected = false;

        CarController._instance.carstate = CarState.Normal;//当选择了工具之后更改装甲为正常状态

        Destroy(ta);

        _Ta.GetComponent<TweenAlpha>().ResetToBeginning();


        WhichToolBeSelect();
        ColorBeSeed();
    }

    //将种子的发芽的物体与种子统一颜色
    private void ColorBeSeed()
    {
        _SeedTexturesGo = GameObject.FindGameObjectsWithTag("SeedTexture");

        {
            Color Seedcolor;
            ParticleSystem ps;
            for (int a = 0; a < _SeedTexturesGo.Length; a++)
            {
                // Color of the currently chosen seed prefab, read again for each object.
                Seedcolor = Camera.main.GetComponent<SceneData>().GetGrowSeed().GetComponent<SpriteRenderer>().color;
                _SeedTexturesGo[a].GetComponent<SpriteRenderer>().color = Seedcolor;

                ps = _SeedTexturesGo[a].GetComponentInChildren<ParticleSystem>();
                // The child particle system takes the same color and is then played.
                ps.startColor = Seedcolor;
                ps.Play();
            }
        }
    }

    /// <summary>
    /// 加载种子预制件
    /// </summary>
    /// <param name="SeedName"></param>
    /// <returns></returns>
    private GameObject LoadSeedPrefab(string SeedName)
    {
        return Resources.Load("Seed/" + SeedName) as GameObject;
    }


    private void WhichToolBeSelect()//哪个小车选中开启对应的协程
    {

        // The first object found with the Grow tag is taken as the active car.
        GameObject go = GameObject.FindGameObjectWithTag("Grow");//根据不同的tag使用不同的协程
        ToolName = go.name;

        // Order matters: a name such as LightBlueCar contains both Light and Blue, and the Light
        // test comes first so it reaches LightBlueCarGrowSeed. Coroutines are started by name so
        // that the car's StopCoroutine("GrowSeed") can end them.
        if (ToolName.Contains("Yellow"))
        {
            go.GetComponent<YellowGrowSeedCar>().StartCoroutine("GrowSeed");
        }
        else if (ToolName.Contains("Green"))
        {
            go.GetComponent<GreenCarGrowSeed>().StartCoroutine("GrowSeed");
        }
        else if (ToolName.Contains("Light"))
        {
            go.GetComponent<LightBlueCarGrowSeed>().StartCoroutine("GrowSeed");
        }
        else if (ToolName.Contains("Blue"))
        {
            go.GetComponent<BlueCarGrowSeed>().SeedsColorChange();//将种子改变成与小车相对应的颜色
            go.GetComponent<BlueCarGrowSeed>().StartCoroutine("GrowSeed");
        }
        else if (ToolName.Contains("Purple"))
        {
            go.GetComponent<PurpleCarGrowSeed>().StartCoroutine("GrowSeed");
        }
    }



}
