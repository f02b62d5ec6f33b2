/*
 * Handles the purple car's sowing run. A SpwanSoil trigger sets slow caps, brakes the car and,
 * once a seed has been chosen, starts GrowSeed; a StopSpwanSoil trigger stops it, restores the
 * caps saved in Start and reverses the wheel tweens. GrowSeed runs on each physics step and calls
 * SpeedTranslate to pick caps by position. It drops two seeds whenever travel exceeds a random gap
 * and the first wheel tween is tilted below zero, and switches the tweens and sowing sound by
 * speed, progress and IsInLand. The trigger-stay and trigger-exit handlers keep IsInLand current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

///紫色小车的抬轮子和下轮子的
public class PurpleCarGrowSeed : MonoBehaviour
{
    /// <summary>
    /// Overlay tween on SpriteShade, played forward on the first soil entry.
    /// </summary>
    private TweenAlpha _ShaderTa;

    public TweenRotation[] Tps;
    public Transform OutSeed1;//出现种子的点
    public Transform OutSeed2;
    /// <summary>
    /// Set at each GrowSeed start from the current LandNumber.
    /// </summary>
    private Transform _SeedParent;


    private float _StartXPos;
    private bool IsSelectedSeed;
    private GameObject SeedPrefaGm;
    private bool IsInLand;
    private AudioSource GrowAudio;

    // Use this for initialization
    void Start()
    {
        _ShaderTa = GameObject.Find("SpriteShade").GetComponent<TweenAlpha>();  //获取闪烁的对象
        MaxSpeed = CarController._instance.MaxSpeed;  //将控制小车的行走速度复制传入给该脚本
        // Saved so NormalSpeedAndForce can undo the sowing caps.
        MaxForce = CarController._instance.MaxForce;

        // Gets the loop source once and stops it so it stays quiet until a seed drop.
        GrowAudio = App.MgrAudio.Play("tractor-sowing_loop", true, 1, 1);
        GrowAudio.Stop();

    }



    /// <summary>
    /// 加载种子预制件
    /// </summary>
    /// <param name="SeedName"></param>
    /// <returns></returns>
    private GameObject LoadSeedPrefab(string SeedName)
    {
        // Loads from Resources/Seed by name; the result is null when nothing loadable as a
        // GameObject is there.
        return Resources.Load("Seed/" + SeedName) as GameObject;
    }


    //碰撞时机
    private void OnTriggerEnter2D(Collider2D other)
    {
        //小车传送带出种子
        if (other.CompareTag("SpwanSoil"))
        {
            // The travel origin and the speed boundary both start at the trigger.
            _StartXPos = other.transform.position.x;
            _LeftPos = other.transform.position.x;
            // Deactivated so the trigger fires only once.
            other.gameObject.SetActive(false);

            GrowSeedSpeedAndForce(); //调整小车的速度与动力

            StartCoroutine(CarSpeedReduce()); //减慢小车的速度


            if (!IsSelectedSeed)//是否选中种子
            {
                _ShaderTa.PlayForward();//无闪烁 开启
                // Before any seed is chosen the car only enters GrowSeed state; SelectSeed starts
                // the coroutine afterwards.
                CarController._instance.carstate = CarState.GrowSeed;

            }
            else
            {
                StartCoroutine("GrowSeed");//开启种子的播放协程

            }
            IsSelectedSeed = true;
            DriverAnimation._instance.BeHappy();
        }

        //小车停止种出种子
        if (other.CompareTag("StopSpwanSoil"))
        {

            other.gameObject.SetActive(false);

            // Stopped by name, which matches how both callers start it.
            StopCoroutine("GrowSeed");
            GrowAudio.Stop();
            NormalSpeedAndForce();//调整小车的速度与动力
            App.MgrAudio.Play("tractor_speed_up", false, 1, 1);

            // The tweens are reversed here because the stopped loop can no longer do it.
            for (int a = 0; a < Tps.Length; a++)
            {
                Tps[a].style = UITweener.Style.Once;
                Tps[a].PlayReverse();
            }
            DriverAnimation._instance.BeHappy();
        }
    }


    #region 播种出苗根据时间来的协程 — IEnumerator GrowSeed()

    /// <summary>
    /// The first run uses Land1SeedShow, the next Land2SeedShow.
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
        // Per-run flag for the speed-up sound in SpeedTranslate. Starting it true means no sound
        // until the car has first been ahead of the start point.
        bool AddSpeed = true;

        //将生成的种子放在一个父类上
        _SeedParent = GameObject.Find("ToolGm/LandSeedShow/Land" + LandNumber.ToString() + "SeedShow").transform;
        LandNumber++;
        //获取某个种子的游戏物体
        SeedPrefaGm = Camera.main.GetComponent<SceneData>().GetGrowSeed();




        bool PlayAnimation = false;//播放小车两轮子抬起放下的动画
        List<GameObject> PurpleSeedList = new List<GameObject>();

        bool StartGrow = false;

        while (true)
        {
            SpeedTranslate(ref AddSpeed);

            //当移动超过一定范围大于0.5的时候
            if ((transform.position.x - _StartXPos) > 0.5f)
            {
                StartGrow = true;
            }

            // The gap is drawn afresh between 0.6 and 1 on every step. For example, with 0.8 units
            // of travel a roll of 0.7 passes and a roll of 0.9 waits for a later step.
            if ((transform.position.x - _StartXPos) > Random.Range(0.6f, 1f))//距离上次出种子大于一定距离 每次增加指定的种子数目
            {
                //传送带开度音乐转 出种子
                PlayGrowAudio(ref play);

                //类容 生成的种子数量
                float angle = Tps[0].transform.localEulerAngles.z;

                // Maps 0..360 to signed degrees: 350 becomes -10.
                if (angle > 180)
                {
                    angle -= 360;
                }

                // Seeds drop only while the wheel is tilted below zero. Otherwise _StartXPos is
                // left alone, so travel keeps adding up.
                if (angle < 0)
                {
                    #region 种子生成

                    _StartXPos = transform.position.x;

                    GameObject go = GameObject.Instantiate(SeedPrefaGm, OutSeed1.transform.position, Quaternion.identity) as GameObject;
                    // Each seed takes the car's velocity plus (2, -2).
                    go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(2, -2);
                    go.name = SeedPrefaGm.name;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 27;//将种子出来的时候的层级提前
                    PurpleSeedList.Add(go);
                    go.transform.parent = _SeedParent;



                    go = GameObject.Instantiate(SeedPrefaGm, OutSeed2.transform.position, Quaternion.identity) as GameObject;
                    go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(2, -2);
                    go.name = SeedPrefaGm.name;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 27;
                    go.transform.parent = _SeedParent;
                    PurpleSeedList.Add(go);
                    #endregion

                    // After 0.1 s the loop below sets every seed of this pair to order 30, and the
                    // list is cleared.
                    yield return new WaitForSeconds(0.1f);

                    for (int i = 0; i < PurpleSeedList.Count; i++)
                    {
                        PurpleSeedList[i].GetComponent<SpriteRenderer>().sortingOrder = 30;//在种子种下经过一定时间之后会将层级恢复正常
                    }

                    PurpleSeedList.Clear();
                }
            }

            //小车传送带的动画开与关
            if (CarController._instance.CarBody.velocity.x > 0.2f && StartGrow && IsInLand)
            {
                // Starts the PingPong tweens once while forward speed exceeds 0.2, travel has
                // passed 0.5 and the car is on the soil.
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
                // Otherwise every step stops the loop sound, re-arms PlayGrowAudio and reverses
                // the tweens once.
                StopGrowAudio(ref play);
                for (int a = 0; a < Tps.Length; a++)
                {
                    Tps[a].style = UITweener.Style.Once;
                    Tps[a].PlayReverse();
                    PlayAnimation = false;
                }
            }
            // The loop advances once per fixed update.
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion


    IEnumerator CarSpeedReduce()
    {
        // Brakes by 0.7 of x velocity every 0.05 s: 4 becomes 3.3, then 2.6, then 1.9, and the
        // loop ends.
        while (CarController._instance.CarBody.velocity.x > 2)
        {
            CarController._instance.CarBody.velocity -= new Vector2(0.7f, 0);

            yield return new WaitForSeconds(0.05f);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {

        // The car counts as on the soil only while x is strictly between the SoilLand's left and
        // right trigger points.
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
            // Leaving the collider clears the flag.
            IsInLand = false;
        }
    }
    private float _LeftPos;
    //小车速度的变化
    private void SpeedTranslate(ref bool AudioControl)
    {
        // Behind _LeftPos the normal caps return and the sound plays once per drop-back. Ahead of
        // it the sowing caps are reapplied every step and the flag is cleared.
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
        // Sowing caps: force 15, speed 2.
        CarController._instance.MaxForce = 15;
        CarController._instance.MaxSpeed = 2;
    }

    //普通模式时候的速度与动力
    private void NormalSpeedAndForce()
    {
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }

    /// <summary>
    /// Replaced in Start by the car's own value.
    /// </summary>
    private float MaxSpeed = 10f;     //小车速度设置
    private float MaxForce;     //小车的动力设置

    //传送带的声音启动
    private void PlayGrowAudio(ref bool Play)
    {
        // Plays only on the first spawn check after a stop.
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
