/*
 * Runs the light blue car's sowing. A SpwanSoil trigger slows the car and, after the first seed
 * choice, starts GrowSeed. On each physics step GrowSeed sets speed caps via SpeedTranslate, drops
 * one seed per OutPOss point at set travel intervals, and toggles the backplate position tween and
 * the sowing loop sound. A StopSpwanSoil trigger stops the coroutine, restores the caps saved in
 * Start and plays the tween back. The AddSpeed field is shared between SpeedTranslate and the stop
 * trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 浅蓝色小的轮子和背板移动
/// </summary>
public class LightBlueCarGrowSeed : MonoBehaviour {

    /// <summary>
    /// Spawn points; each drop creates one seed per entry.
    /// </summary>
    public Transform[] OutPOss;
    private Transform _SeedParent;

    private TweenAlpha _ShaderTa;

    private bool IsSelectedSeed;
    private float _StartXPos;
    /// <summary>
    /// Backplate tween; its local y decides whether seeds may drop.
    /// </summary>
    public TweenPosition Tp;
    private float _Maxforce;
	// Use this for initialization
	void Start () {
        _ShaderTa = GameObject.Find("SpriteShade").GetComponent<TweenAlpha>(); //获取闪烁的对象
        MaxSpeed = CarController._instance.MaxSpeed;
        _Maxforce = CarController._instance.MaxForce;

        // Fetched here and again at each GrowSeed start, so a seed chosen after Start is still
        // picked up.
        SeedPrefaGm = Camera.main.GetComponent<SceneData>().GetGrowSeed();

        // Gets the loop source once and stops it so it stays quiet until the first spawn check.
        GrowAudio = App.MgrAudio.Play("tractor-sowing_loop",true,1,1);
        GrowAudio.Stop();    
    }
	
    public float DisTance = 0.5f;

    private GameObject SeedPrefaGm;
    private bool IsInLand;
    private AudioSource GrowAudio;
    private float MaxSpeed = 10f;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "SpwanSoil")
        {
            other.gameObject.SetActive(false);
            // Boundary used by SpeedTranslate: behind this x the car gets its normal caps.
            _LeftPos = other.transform.position.x;
            GrowSeedSpeedAndForce(); //调整小车的速度与动力
            StartCoroutine(CarSpeedReduce());
            _StartXPos = other.transform.position.x;
            // The first soil trigger only flashes the overlay and sets the car to GrowSeed;
            // SelectSeed starts the coroutine after a seed is picked. Later triggers start it here
            // by name, which matches StopCoroutine("GrowSeed").
            if (!IsSelectedSeed)
            {
                _ShaderTa.PlayForward();
                CarController._instance.carstate = CarState.GrowSeed;
            }
            else
            {
                StartCoroutine("GrowSeed");
            }
            IsSelectedSeed = true;
            DriverAnimation._instance.BeHappy();
        }


        if (other.tag == "StopSpwanSoil")
        {
            other.gameObject.SetActive(false);
            NormalSpeedAndForce(); //调整小车的速度与动力
            App.MgrAudio.Play("tractor_speed_up", false, 1, 1);
            // Marks the speed-up sound as already played, since it was just played above.
            AddSpeed = true;
            StopCoroutine("GrowSeed");
            GrowAudio.Stop();
            Tp.style = UITweener.Style.Once;
            Tp.PlayReverse();
            DriverAnimation._instance.BeHappy();
        }
    }

    private GameObject LoadSeedPrefab(string SeedName)
    {
        return Resources.Load("Seed/" + SeedName) as GameObject;
    }

    #region 播种出苗根据时间来的协程 — IEnumerator GrowSeed()

    private int LandNumber = 1;
    IEnumerator GrowSeed()
    {
        bool play = true;
        // With LandNumber at 1 this finds Land1SeedShow; each later run moves on to the next
        // number.
        _SeedParent = GameObject.Find("ToolGm/LandSeedShow/Land" + LandNumber.ToString() + "SeedShow").transform;
        LandNumber++;

        SeedPrefaGm = Camera.main.GetComponent<SceneData>().GetGrowSeed();

        // Starts at 0, so the first check passes as soon as the car is at or past _StartXPos;
        // after a drop it becomes 1.5.
        float GapXdis = 0f;
        bool PlayAnimation = false;//播放小车两轮子抬起放下的动画
        List<GameObject> LightBlueSeedList = new List<GameObject>();

        bool StartGrow = false;


        while (true)
        {
            SpeedTranslate();
            // Any forward travel past _StartXPos enables the animation below.
            if ((transform.position.x - _StartXPos) > 0)
            {
                StartGrow = true;
            }
            if ((transform.position.x - _StartXPos) >= GapXdis)
            {
                PlayGrowAudio(ref play);
                //种子延后播种功能
                if (Tp.transform.localPosition.y <= -1.95f)
                {
                    // Drops happen when the plate tween has lowered to y -1.95 or below. The
                    // interval then becomes 1.5, and travel is measured from here.
                    GapXdis = 1.5f;
                    _StartXPos = transform.position.x;

                    // Each seed takes the car's velocity plus (1, -1) and sorting order 27.
                    for (int i = 0; i < OutPOss.Length; i++)
                    {
                        GameObject go = GameObject.Instantiate(SeedPrefaGm, OutPOss[i].transform.position, Quaternion.identity) as GameObject;
                        go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(1, -1);
                        go.name = SeedPrefaGm.name;
                        go.transform.parent = _SeedParent;
                        go.GetComponent<SpriteRenderer>().sortingOrder = 27;
                        LightBlueSeedList.Add(go);
                    }

                    // After 0.2 s the seeds of this drop move to order 30 and the list is cleared.
                    yield return new WaitForSeconds(0.2f);
                    for (int i = 0; i < LightBlueSeedList.Count; i++)
                    {
                        LightBlueSeedList[i].GetComponent<SpriteRenderer>().sortingOrder = 30;
                    }
                    LightBlueSeedList.Clear();
                }
                else if ((transform.position.x - _StartXPos) > 2)
                {
                    // With the plate still up, seeds drop anyway once travel exceeds 2. For
                    // example, from a start at 10 a car at 12.1 triggers this branch, which
                    // repeats the same spawn and reset.
                    GapXdis = 1.5f;
                    _StartXPos = transform.position.x;

                    for (int i = 0; i < OutPOss.Length; i++)
                    {
                        GameObject go = GameObject.Instantiate(SeedPrefaGm, OutPOss[i].transform.position, Quaternion.identity) as GameObject;
                        go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(1, -1);
                        go.name = SeedPrefaGm.name;
                        go.transform.parent = _SeedParent;
                        go.GetComponent<SpriteRenderer>().sortingOrder = 27;
                        LightBlueSeedList.Add(go);
                    }
                    yield return new WaitForSeconds(0.2f);
                    for (int i = 0; i < LightBlueSeedList.Count; i++)
                    {
                        LightBlueSeedList[i].GetComponent<SpriteRenderer>().sortingOrder = 30;
                    }
                    LightBlueSeedList.Clear();
                }
            }

            // Forward speed above 0.2, together with StartGrow and IsInLand, starts the PingPong
            // tween once. Otherwise every step stops the loop sound, re-arms PlayGrowAudio and
            // plays the plate back.
            if (CarController._instance.CarBody.velocity.x > 0.2f && StartGrow && IsInLand)
            {
                if (!PlayAnimation)
                {
                    Tp.style = UITweener.Style.PingPong;
                    Tp.PlayForward();
                    PlayAnimation = true;
                }
            }
            else
            {
                StopGrowAudio(ref play);
                Tp.style = UITweener.Style.Once;
                Tp.PlayReverse();
                PlayAnimation = false;
            }
            // The loop advances once per fixed update.
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion

    private void OnTriggerStay2D(Collider2D other)
    {

        if ((other.tag == "SoilGround"))
        {
            // IsInLand is true only while x is strictly between the soil's two trigger points;
            // exiting the collider clears it.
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
            IsInLand = false;
        }
    }


    IEnumerator CarSpeedReduce()
    {
        // Removes 0.7 of x velocity every 0.05 s until it is 2 or less: 3.5 becomes 2.8, then 2.1,
        // then 1.4.
        while (CarController._instance.CarBody.velocity.x > 2)
        {
            CarController._instance.CarBody.velocity -= new Vector2(0.7f, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }

    private float _LeftPos;
    private void SpeedTranslate()
    {
        // Behind _LeftPos the normal caps return and the speed-up sound plays once. Ahead of it
        // the sowing caps are set every step and AddSpeed is cleared, so the next drop-back sounds
        // again.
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

    private bool AddSpeed = true;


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
        // Values saved in Start; MaxSpeed's default of 10 is replaced there.
        CarController._instance.MaxForce = _Maxforce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }


    private void PlayGrowAudio(ref bool Play)
    {
        // Only the first call after a stop plays the loop.
        if (Play)
        {
            GrowAudio.Play();
            Play = false;
        }
    }

    private void StopGrowAudio(ref bool play)
    {
        // Resetting the flag lets the next spawn check restart the sound.
        GrowAudio.Stop();
        play = true;
    }

}
