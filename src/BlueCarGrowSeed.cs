/*
 * Sows seeds from a moving vehicle in 2D. Entering a "SpwanSoil" trigger slows the car body and
 * puts the shared CarController into a high-force, low-top-speed mode. On the first entry it opens
 * seed selection; on later entries it starts the GrowSeed coroutine. GrowSeed runs once per
 * physics step and drops copies of the scene's chosen seed prefab from OutPOss points that line up
 * horizontally with GrowPos points, parenting them under the next land's holder. Entering
 * "StopSpwanSoil" restores the force and speed saved in Start and stops GrowSeed and its loop
 * sound. CarController._instance's MaxForce and MaxSpeed are the state shared with the speed
 * helpers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class BlueCarGrowSeed : MonoBehaviour
{
    //土地上的种子植入位置
    public Transform[] GrowPos;

    //车上的种子生出位置
    public Transform[] OutPOss;
    //种子对应的父对象
    private Transform _SeedParent;
    //土地遮罩对象
    private TweenAlpha _ShaderTa;
    //更换种子选择器
    private bool IsSelectedSeed;

    //种子下落距离距离
    public float DisTance = 0.5f;

    //记录开始生成的坐标
    private float _StartPos;

    /// <summary>
    /// Children of this transform are recoloured, faded and given physics by SeedsColorChange.
    /// </summary>
    public Transform CilunSeedParent;

    private float _maxforce;
    //种子
    private GameObject SeedPrefaGm;

    //create land number
    private int LandNumber = 1;
    private AudioSource GrowAudio;

    /// <summary>
    /// X of the last SpwanSoil trigger; SpeedTranslate treats the car as behind the field when its
    /// x is below this.
    /// </summary>
    private float _LeftPos;

    //记录进城时的力
    private float MaxForce;
    /// <summary>
    /// Overwritten in Start with the car's own top speed; NormalSpeedAndForce restores this pair.
    /// </summary>
    private float MaxSpeed = 10;
    /// <summary>
    /// Tracks whether the speed-up sound has already played for the current stay behind _LeftPos,
    /// so it plays once per crossing.
    /// </summary>
    private bool AddSpeed = true;

    void Start()
    {
        _ShaderTa = GameObject.Find("SpriteShade").GetComponent<TweenAlpha>();

        // The car's limits are saved before any trigger changes them, because NormalSpeedAndForce
        // restores exactly these values.
        MaxSpeed = CarController._instance.MaxSpeed;
        MaxForce = CarController._instance.MaxForce;
        _maxforce = CarController._instance.MaxForce;

        // Playing and then stopping at once leaves a looping source that PlayGrowAudio and
        // StopGrowAudio later toggle.
        GrowAudio = App.MgrAudio.Play("tractor-sowing_loop", true, 1, 1);
        GrowAudio.Stop();
    }

    private GameObject LoadSeedPrefab(string SeedName)
    {
        return Resources.Load("Seed/" + SeedName) as GameObject;
    }
    //播种
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "SpwanSoil")
        {
            other.gameObject.SetActive(false);
            StartCoroutine(CarSpeedReduce());
            //记录开始生成数的时候的位置
            _StartPos = other.transform.position.x;
            _LeftPos = other.transform.position.x;
            //设置牛叉的动力学参数
            GrowSeedSpeedAndForce();
            // On the first SpwanSoil only the shade fades in and the car enters CarState.GrowSeed;
            // GrowSeed is not started here. Every later entry starts it directly.
            if (!IsSelectedSeed)
            {
                _ShaderTa.PlayForward();
                CarController._instance.carstate = CarState.GrowSeed;
            }
            else
            {
                // Started by name so that StopCoroutine("GrowSeed") on StopSpwanSoil can stop it;
                // a stop by name does not affect coroutines started from an IEnumerator.
                StartCoroutine("GrowSeed");
            }
            IsSelectedSeed = true;
            DriverAnimation._instance.BeHappy();

        }
        if (other.tag == "StopSpwanSoil")
        {
            other.gameObject.SetActive(false);
            //设置牛叉的动力学参数
            NormalSpeedAndForce();
            App.MgrAudio.Play("tractor_speed_up", false, 1, 1);
            AddSpeed = true;
            StopCoroutine("GrowSeed");
            GrowAudio.Stop();
            DriverAnimation._instance.BeHappy();
        }
    }

    /// <summary>
    /// 播种关键操作
    /// </summary>
    /// <returns></returns>
    IEnumerator GrowSeed()
    {
        bool play = true;

        // Each run targets the next land holder: the first run uses Land1SeedShow, the next
        // Land2SeedShow, and so on.
        _SeedParent = GameObject.Find("ToolGm/LandSeedShow/Land" + LandNumber + "SeedShow").transform;
        LandNumber++;
        SeedPrefaGm = Camera.main.GetComponent<SceneData>().GetGrowSeed();
        int LastI = 0;
        int LastJ = 0;
        // The first seed needs 1 unit of travel past the trigger, then seeds repeat every 0.3
        // units. Example: with the trigger at x 10 the first drop comes above 11, _StartPos moves
        // to that x, and the next drop comes 0.3 further on.
        float GapXdis = 1f;
        //停车防止播苗
        bool StartGrow = false;

        GameObject go = null;
        while (true)
        {
            //检测速度转换
            SpeedTranslate();

            if (transform.position.x - _StartPos > GapXdis)
            {
                StartGrow = true;
                GapXdis = 0.3f;
            }
            else
            {
                StartGrow = false;
            }

            // Only a car moving right faster than 0.1 sows. At or below that speed the loop sound
            // stops, and the play flag lets it restart once when motion resumes.
            if (CarController._instance.CarBody.velocity.x > 0.1f && StartGrow)
            {
                PlayGrowAudio(ref play);
                _StartPos = transform.position.x;
                for (int i = 0; i < OutPOss.Length; i++)
                {
                    for (int j = 0; j < GrowPos.Length; j++)
                    {
                        float Xdis = Mathf.Abs(OutPOss[i].position.x - GrowPos[j].position.x);
                        // A pair qualifies when the outlet is within DisTance (0.5 by default) of
                        // a planting point in x and sits below the car's origin.
                        bool CanDrop = OutPOss[i].position.y < transform.position.y;

                        //条件可以
                        if (Xdis <= DisTance && CanDrop)
                        {
                            // Skips the pair that produced the previous seed, so the same outlet
                            // and point do not drop twice in a row while they stay aligned.
                            if (LastI == i && LastJ == j)
                            {
                                continue;
                            }
                            go = Instantiate(SeedPrefaGm, OutPOss[i].position, OutPOss[i].rotation) as GameObject;
                            //调整层级

                            go.GetComponent<SpriteRenderer>().sortingOrder = 25;
                            go.name = SeedPrefaGm.name;
                            go.transform.parent = _SeedParent;
                            // Only points 0 and 2 get a launch velocity; seeds at other points
                            // fall from rest.
                            if (j == 0)
                            {
                                go.GetComponent<Rigidbody2D>().velocity = new Vector2(-.5f, 1);
                            }
                            else if (j == 2)
                            {
                                go.GetComponent<Rigidbody2D>().velocity = new Vector2(-1f, .5f);
                            }
                            LastI = i;
                            LastJ = j;

                            // Waiting inside the loops spaces one pass's drops 0.05 s apart; after
                            // the wait the seed moves from sorting order 25 to 30.
                            yield return new WaitForSeconds(0.05f);
                            go.GetComponent<SpriteRenderer>().sortingOrder = 30;
                        }
                    }

                }
            }
            else if (CarController._instance.CarBody.velocity.x <= 0.1f)
            {
                StopGrowAudio(ref play);
            }

            yield return new WaitForFixedUpdate();
        }
    }

    private void PlayGrowAudio(ref bool Play)
    {
        if (Play)
        {
            GrowAudio.Play();
            Play = false;
        }
    }

    private void StopGrowAudio(ref bool play)
    {
        GrowAudio.Stop();
        play = true;
    }
    /// <summary>
    /// 播种时让速度变慢再均匀加快
    /// </summary>
    /// <returns></returns>
    IEnumerator CarSpeedReduce()
    {
        // Removes 0.7 from x velocity every 0.05 s until it is 2 or less. From 5 it steps through
        // 4.3, 3.6, 2.9, 2.2 and 1.5, then ends.
        while (CarController._instance.CarBody.velocity.x > 2)
        {
            CarController._instance.CarBody.velocity -= new Vector2(.7f, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// 种子转动加物理
    /// </summary>
    public void SeedsColorChange()
    {
        Transform t;
        // Colour comes from the seed prefab that SceneData currently returns.
        Color color = Camera.main.GetComponent<SceneData>().GetGrowSeed().GetComponent<SpriteRenderer>().color;
        for (int i = 0; i < CilunSeedParent.childCount; i++)
        {
            t = CilunSeedParent.GetChild(i);
            t.GetComponent<SpriteRenderer>().color = color;
            //播放tween
            t.GetComponent<TweenAlpha>().PlayForward();

            //增加物理
            Rigidbody2D rb = CilunSeedParent.GetChild(i).gameObject.AddComponent<Rigidbody2D>();
            // The Rigidbody2D added on each call gets light mass, half gravity and no drag, so the
            // children drift down.
            rb.mass = .2f;
            rb.gravityScale = .5f;
            rb.drag = 0;
            rb.angularDrag = 0;
        }
    }

    /// <summary>
    /// 速度转换
    /// </summary>
    private void SpeedTranslate()
    {
        // Behind the trigger x the car gets normal force and speed, and the speed-up sound plays
        // once per crossing. Ahead of it the sowing limits are reapplied on every step.
        if (transform.position.x < _LeftPos)
        {
            NormalSpeedAndForce();
            if (!AddSpeed)
            {
                App.MgrAudio.MultPlay("tractor_speed_up", 1, 1);
                AddSpeed = true;
            }
        }
        else
        {
            AddSpeed = false;
            GrowSeedSpeedAndForce();
        }
    }

    //大力模式
    private void GrowSeedSpeedAndForce()
    {
        // Force 15 with top speed 2 keeps the car slow but strong over the field.
        CarController._instance.MaxForce = 15;
        CarController._instance.MaxSpeed = 2;
    }
    private void NormalSpeedAndForce()
    {
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }
}
