/*
 * Drives the green car's sowing run. Entering a SpwanSoil trigger slows the car and then does one
 * of two things: on the first entry it hands off to seed selection, and on later entries it starts
 * the GrowSeed coroutine. GrowSeed runs once per physics step until a StopSpwanSoil trigger stops
 * it and restores the car's normal limits. On each step it rewrites CarController's speed and
 * force caps through SpeedTranslate, spawns a pair of seeds for every unit of forward travel while
 * the wheel tweens are raised, and toggles the tween animation and the sowing loop sound.
 * OnTriggerStay2D and OnTriggerExit2D keep IsInLand current, and IsInLand gates the animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

///绿色小车的抬轮子和下轮子的
public class GreenCarGrowSeed : MonoBehaviour
{

    public static GreenCarGrowSeed _instance;

    /// <summary>
    /// Overlay tween on the object named SpriteShade, played forward on the first soil entry,
    /// before any seed has been chosen.
    /// </summary>
    private TweenAlpha _ShaderTa;

    public TweenRotation[] Tps;
    public Transform OutSeed1;//出现种子的点
    public Transform OutSeed2;
    /// <summary>
    /// Parent for spawned seeds, looked up again each time GrowSeed starts.
    /// </summary>
    private Transform _SeedParent;


    /// <summary>
    /// World x of the last seed drop, or of the start trigger; spawning measures travel from here.
    /// </summary>
    private float _StartXPos;
    private bool IsSelectedSeed;
    private GameObject SeedPrefaGm;
    private float LeftTriggerPosx;
    private bool IsInLand;
    private AudioSource GrowAudio;

    // Use this for initialization
    void Start()
    {
        _ShaderTa = GameObject.Find("SpriteShade").GetComponent<TweenAlpha>();  //获取闪烁的对象
        // Saved so NormalSpeedAndForce can restore the car's limits after GrowSeedSpeedAndForce
        // overwrites them with 15 and 2.
        MaxSpeed = CarController._instance.MaxSpeed;  //将控制小车的行走速度复制传入给该脚本
        MaxForce = CarController._instance.MaxForce;

        // Obtains the sowing loop source once and silences it at once; after this, PlayGrowAudio
        // and StopGrowAudio only toggle it.
        GrowAudio = App.MgrAudio.Play("tractor-sowing_loop", true, 1, 1);
        GrowAudio.Stop();     

    }


    #region 播种出苗根据时间来的协程 — IEnumerator GrowSeed()

    /// <summary>
    /// Picks the scene path for the seed parent: each GrowSeed run uses the current value and then
    /// increments it, so the first run uses Land1SeedShow and the second Land2SeedShow.
    /// </summary>
    private int LandNumber = 1;//数值每次增加，用做给植物命名

    /// <summary>
    /// 传送带和出苗
    /// </summary>
    /// <returns></returns>
    IEnumerator GrowSeed()
    {
        //传送带的启动和出种子的开关
        bool play = true;
        // Local flag passed to SpeedTranslate by ref. Starting it true means no speed-up sound
        // plays until the car has first been ahead of the start point.
        bool AddSpeed = true;

        //将生成的种子放在一个父类上
        _SeedParent = GameObject.Find("ToolGm/LandSeedShow/Land" + LandNumber.ToString() + "SeedShow").transform;
        LandNumber++;
        //获取某个种子的游戏物体
        SeedPrefaGm = Camera.main.GetComponent<SceneData>().GetGrowSeed();


        bool PlayAnimation = false;//播放小车两轮子抬起放下的动画
        List<GameObject> GreenSeedList = new List<GameObject>();

        bool StartGrow = false;

        while (true)
        {
            SpeedTranslate(ref AddSpeed);

            //当移动超过一定范围大于0.5的时候
            if ((transform.position.x - _StartXPos) > 0.5f)
            {
                StartGrow = true;
            }

            // Spawning needs more than 1 unit of travel since _StartXPos plus a raised wheel
            // below. _StartXPos is reset only when seeds actually drop, so travel keeps
            // accumulating while the wheels are down.
            if ((transform.position.x - _StartXPos) > 1)//距离上次出种子大于一定距离 每次增加指定的种子数目
            {
                //传送带开度音乐转 出种子
                PlayGrowAudio(ref play);

                //类容 生成的种子数量
                float angle = Tps[0].transform.localEulerAngles.z;

                // localEulerAngles.z lies in 0..360, so this maps it to a signed angle: 354
                // becomes -6, while 10 stays 10.
                if (angle > 180)
                {
                    angle -= 360;
                }

                // Seeds drop only while the first wheel tween is tilted more than 6 degrees.
                if (angle > 6)
                {
                    #region 种子生成

                    _StartXPos = transform.position.x;

                    GameObject go = GameObject.Instantiate(SeedPrefaGm, OutSeed1.transform.position, Quaternion.identity) as GameObject;
                    // Each seed inherits the car's velocity plus a forward-upward push of (1, 2).
                    go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(1, 2);
                    go.name = SeedPrefaGm.name;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 27;//将种子出来的时候的层级提前
                    GreenSeedList.Add(go);
                    go.transform.parent = _SeedParent;



                    go = GameObject.Instantiate(SeedPrefaGm, OutSeed2.transform.position, Quaternion.identity) as GameObject;
                    go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(1, 2);
                    go.name = SeedPrefaGm.name;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 27;
                    go.transform.parent = _SeedParent;
                    GreenSeedList.Add(go);
                    #endregion

                    // Seeds stay at sorting order 27 for 0.1 s; then the loop below sets every
                    // seed of this pair to 30 and empties the list for the next drop.
                    yield return new WaitForSeconds(0.1f);

                    for (int i = 0; i < GreenSeedList.Count; i++)
                    {
                        GreenSeedList[i].GetComponent<SpriteRenderer>().sortingOrder = 30;//在种子种下经过一定时间之后会将层级恢复正常
                    }

                    GreenSeedList.Clear();
                }
            }

            //小车传送带的动画开与关
            if (CarController._instance.CarBody.velocity.x > 0.2f && StartGrow && IsInLand)
            {
                // Starts the PingPong tweens once while the car moves forward faster than 0.2, has
                // travelled past 0.5 and is within the soil; PlayAnimation keeps them from
                // restarting every step.
                if (!PlayAnimation)
                {
                    for (int a = 0; a < Tps.Length; a++)
                    {
                        Tps[a].style = UITweener.Style.PingPong;
                        Tps[a].PlayForward();
                    }
                    PlayAnimation = true;
                }
            }
            else
            {
                // Otherwise every step silences the loop, re-arms PlayGrowAudio and plays the
                // tweens back once to their start.
                StopGrowAudio(ref play);
                for (int a = 0; a < Tps.Length; a++)
                {
                    Tps[a].style = UITweener.Style.Once;
                    Tps[a].PlayReverse();
                    PlayAnimation = false;
                }
            }
            // Waiting for the fixed update paces the loop with physics.
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion

    /// <summary>
    /// 加载种子预制件
    /// </summary>
    /// <param name="SeedName"></param>
    /// <returns></returns>
    private GameObject LoadSeedPrefab(string SeedName)
    {
        // Loads a prefab by name from the Seed folder of Resources; the result is null when
        // nothing loadable as a GameObject is there.
        return Resources.Load("Seed/" + SeedName) as GameObject;
    }


    //碰撞时机
    private void OnTriggerEnter2D(Collider2D other)
    {
        //小车传送带出种子
        if (other.CompareTag("SpwanSoil"))
        {
            // Both the travel origin and the speed boundary used by SpeedTranslate are set to the
            // trigger's x.
            _StartXPos = other.transform.position.x;
            _LeftPos = other.transform.position.x;
            // The trigger is deactivated so it fires only once.
            other.gameObject.SetActive(false);

            GrowSeedSpeedAndForce(); //调整小车的速度与动力

            StartCoroutine(CarSpeedReduce()); //减慢小车的速度


            // The first soil trigger does not start the coroutine. It only puts the car in
            // GrowSeed state, and SelectSeed starts GrowSeed once a seed is picked; later triggers
            // start it directly.
            if (!IsSelectedSeed)//是否选中种子
            {
                _ShaderTa.PlayForward();//无闪烁 开启
                CarController._instance.carstate = CarState.GrowSeed;

            }
            else
            {
                // Started by name so that StopCoroutine("GrowSeed") below can stop it.
                StartCoroutine("GrowSeed");//开启种子的播放协程

            }
            IsSelectedSeed = true;
            DriverAnimation._instance.BeHappy();
        }

        //小车停止种出种子
        if (other.CompareTag("StopSpwanSoil"))
        {

            other.gameObject.SetActive(false);

            // Ends the loop; the tweens are reversed here because the stopped loop can no longer
            // do it.
            StopCoroutine("GrowSeed");
            GrowAudio.Stop();
            NormalSpeedAndForce();//调整小车的速度与动力
            App.MgrAudio.Play("tractor_speed_up", false, 1, 1);

            for (int a = 0; a < Tps.Length; a++)
            {
                Tps[a].style = UITweener.Style.Once;
                Tps[a].PlayReverse();
            }
            DriverAnimation._instance.BeHappy();
        }
    }



    private float _LeftPos;
    //小车速度的变化
    private void SpeedTranslate(ref bool AudioControl)
    {
        // Behind the start point the car gets its normal caps, and the speed-up sound plays once
        // per drop-back. Ahead of it the sowing caps are rewritten every step and the flag is
        // cleared.
        if (transform.position.x < _LeftPos)
        {
            NormalSpeedAndForce();
            if (!AudioControl)
            {
                App.MgrAudio.MultPlay("tractor_speed_up", 1, 1);
                AudioControl = true;
            }

        }
        else
        {
            AudioControl = false;
            GrowSeedSpeedAndForce();
        }
    }

    //种子模式时候的速度与动力
    //小车播种子模式动力减少，速度减慢
    private void GrowSeedSpeedAndForce()
    {
        CarController._instance.MaxForce = 15;
        CarController._instance.MaxSpeed = 2;
    }

    //普通模式时候的速度与动力
    private void NormalSpeedAndForce()
    {
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }


    private void OnTriggerStay2D(Collider2D other)
    {

        // IsInLand is true only while the car's x lies strictly between the soil's left and right
        // trigger points.
        if ((other.tag == "SoilGround"))
        {
            float leftX = other.GetComponent<SoilLand>().LeftTriggerTs.position.x;
            float rightX = other.GetComponent<SoilLand>().RightTriggerTs.position.x;

            float thisposX = transform.position.x;
            if (((thisposX > leftX) && (thisposX < rightX)))
            {
                IsInLand = true;
            }
            else
            {
                IsInLand = false;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if ((other.tag == "SoilGround"))
        {
            // Leaving the soil collider clears IsInLand even if the stay handler last set it true.
            IsInLand = false;
        }
    }

    IEnumerator CarSpeedReduce()
    {
        // Brakes in steps: an x velocity of 5 goes to 4.3, 3.6, 2.9, 2.2 and 1.5 over five 0.05 s
        // waits, and the loop ends once it is 2 or less.
        while (CarController._instance.CarBody.velocity.x > 2)
        {
            CarController._instance.CarBody.velocity -= new Vector2(0.7f, 0);

            yield return new WaitForSeconds(0.05f);
        }
    }


    /// <summary>
    /// This default is overwritten in Start with the car's own value.
    /// </summary>
    private float MaxSpeed = 10f;     //小车速度设置
    private float MaxForce;     //小车的动力设置

    //传送带的声音启动
    private void PlayGrowAudio(ref bool Play)
    {
        // Play is true only after a stop, so the loop restarts once rather than on every spawn
        // check.
        if (Play)
        {
            GrowAudio.Play();
            Play = false;
        }
    }

    //声音停止
    private void StopGrowAudio(ref bool play)
    {
        GrowAudio.Stop();
        play = true;
    }
}
