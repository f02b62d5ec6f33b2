/*
 * Harvests a crop in 2D by emitting pooled particle objects from a moving vehicle. A "SpwanSoil"
 * trigger sets the shared CarController to force 20 and top speed 5. It also starts one crop
 * coroutine, chosen from the seed name SceneData holds for the current line. Each "OldSeed"
 * trigger resets the emission waits and clears Isdrop, so the coroutine emits an object at Pos
 * under Ts and lengthens its wait after every emission until a cap sets Isdrop and it idles. A
 * "StopSpwanSoil" trigger sets _IsStopGet; the coroutine then emits with faster-growing waits,
 * restores the force and speed saved in Start, and ends. GetObjectFromPool and ReturnTopool share
 * PoolList, keyed by clone name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Crop kinds numbered from Corn = 0 in declaration order. WhichPtSelect maps each value to its
/// coroutine, while WhichPtSelectByString matches the same names as strings.
/// </summary>
public enum SeedPsTyep
{
    Corn = 0,
    Wheat,
    Soybean,
    Carrot,
    Chili,
    Cotton,
    Saccharum,
    Sunflower,


}
public class YellowGetSeed : MonoBehaviour
{

    //获取粒子的类型  
    public SeedPsTyep seedps = SeedPsTyep.Carrot;
    //转换使用的位置
    public Transform Ts;
    //对象的位置
    public Vector3 Pos;
    /// <summary>
    /// Top speed saved in Start and restored by NormalSpeedAndForce.
    /// </summary>
    private float MaxSpeed;

    /// <summary>
    /// True means no harvest is under way, and the coroutine only stops the loop sound and waits a
    /// physics step. An OldSeed trigger clears it; reaching a wait cap or StopSpwanSoil sets it
    /// again.
    /// </summary>
    private bool Isdrop = true;

    /// <summary>
    /// Set by the last SoilGround trigger and hidden on StopSpwanSoil, so a SoilGround trigger must
    /// come first.
    /// </summary>
    private GameObject Ground;

    /// <summary>
    /// X of the last OldSeed trigger; the car counts as past the crop when it is more than 2 units
    /// right of it or more than 0.5 left.
    /// </summary>
    private float SeedXPos;

    /// <summary>
    /// Set on StopSpwanSoil; together with Isdrop true it sends the coroutine into its closing
    /// emissions, after which it ends.
    /// </summary>
    private bool _IsStopGet = false;

    /// <summary>
    /// Emission intervals in seconds, used as WaitForSeconds delays and grown each pass so
    /// particles thin out. Corn, Carrot and Saccharum use index 0; Wheat and Sunflower use 1;
    /// Soybean, Chili and Cotton use 2.
    /// </summary>
    public float[] timer = new float[] { 0.2f, 0.1f, 0.2f };

    /// <summary>
    /// Inactive objects per clone name, filled by ReturnTopool and drained front first by
    /// GetObjectFromPool.
    /// </summary>
    public Dictionary<string, List<GameObject>> PoolList = new Dictionary<string, List<GameObject>>();

    private SceneData data;
    /// <summary>
    /// Line number read from the camera's CamereaTest; only 1 to 4 map to a seed name.
    /// </summary>
    private int SceneId = 1;

    /// <summary>
    /// X of the last SpwanSoil trigger, compared with the car's x in SpeedTranslate.
    /// </summary>
    private float _LeftPos;

    //记录进城时的力
    private float MaxForce;

    //音效播放控制
    private bool AudioControl = true;


    //是否开启大力模式
    private bool SpeedControl = false;

    private bool IsStartGet = false;

    /// <summary>
    /// True while the loop sound is stopped; it keeps PlayGetSeedAudio and StopGetSeedAudio from
    /// repeating Play or Stop.
    /// </summary>
    private bool PlayGetAudio = true;
    private AudioSource GetAd;
    // Use this for initialization
    private void Start()
    {
        MaxSpeed = CarController._instance.MaxSpeed;
        MaxForce = CarController._instance.MaxForce;
        data = Camera.main.GetComponent<SceneData>();
        SceneId = Camera.main.GetComponent<CamereaTest>().LineNUmber;
        //耕地声音
        GetAd = App.MgrAudio.Play("tractor-havester_loop", true, 1, 1);
        // Stopped at once so the looping source exists but only sounds when PlayGetSeedAudio
        // starts it.
        GetAd.Stop();
    }

    #region 收集粒子
    /// <summary>
    /// Loops until the closing phase ends. Each emission first adds to timer[0] and then waits
    /// timer[0] seconds, so the gaps widen per object, not per frame. With fixedDeltaTime at 0.02
    /// and the car in Normal near SeedXPos, each emission adds 0.04. From 0.2, the 0.8 cap is then
    /// reached after 15 emissions and Isdrop turns true.
    /// </summary>
    private IEnumerator StartCorn()
    {
        while (true)
        {
            SpeedTranslate();
            if (!Isdrop)
            {
                // Past the crop in either direction the wait grows by an extra 5 × fixedDeltaTime,
                // so a car that has left the crop ends the harvest sooner.
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    SpeedTranslate();
                    timer[0] = timer[0] + 5 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }
                }
                //如果是三种加速状态 那么
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    // In the DrafCar, Accelerate and LeftMove states the wait grows by 8 ×
                    // fixedDeltaTime per emission. For Corn, reaching the cap here sets the wait
                    // back to 0.2 while still ending the harvest.
                    timer[0] = timer[0] + 8 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.2f;
                        Isdrop = true;
                    }
                }
                //如果是平常状态那么
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[0] = timer[0] + 2 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }
                }

                // Emission comes after the wait is updated, so the pass that sets Isdrop still
                // emits one last object and waits before idling.
                GetObjectFromPool("GetCorn", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[0]);
            }
            else if (_IsStopGet)
            {
                // In the closing phase the wait grows by 12 × fixedDeltaTime per emission. Once it
                // passes 0.8, the car gets its normal limits and AudioControl is set, so a later
                // SpeedTranslate ahead of the trigger reapplies power mode. Then break ends the
                // coroutine.
                timer[0] = timer[0] + 12 * Time.fixedDeltaTime;
                if (timer[0] > 0.8f)
                {
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    timer[0] = 0.8f;
                    break;
                }
                GetObjectFromPool("GetCorn", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[0]);

            }
            else
            {
                // Stopping the sound on every idle step does nothing extra, because
                // StopGetSeedAudio acts only while the sound is playing.
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Same pattern as StartCorn, but on timer[1], which OldSeed resets to 0.1. The cap is 1 when
    /// the car is past the crop or accelerating, but 0.8 in Normal.
    /// </summary>
    private IEnumerator StartWheat()
    {
        while (true)
        {
            SpeedTranslate();
            if (!Isdrop)
            {
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[1] = timer[1] + 5 * Time.fixedDeltaTime;
                    if (timer[1] >= 1)
                    {

                        timer[1] = 1;
                        Isdrop = true;
                    }
                }
                //如果是三种加速状态 那么
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[1] = timer[1] + 8 * Time.fixedDeltaTime;
                    if (timer[1] >= 1)
                    {
                        timer[1] = 1;
                        Isdrop = true;
                    }

                }
                //如果是平常状态那么
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[1] = timer[1] + 2 * Time.fixedDeltaTime;
                    if (timer[1] >= 0.8f)
                    {
                        timer[1] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetWheat", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[1]);
            }
            else if (_IsStopGet)
            {
                timer[1] = timer[1] + 8 * Time.fixedDeltaTime;
                if (timer[1] > 1)
                {
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    // Leaves timer[1] at 0.1, the same value OldSeed sets.
                    timer[1] = 0.1f;
                    break;
                }
                GetObjectFromPool("GetWheat", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[1]);

            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Same pattern on timer[2], with Normal growth of 4 × fixedDeltaTime. At 0.02 that is 0.08 per
    /// emission, so from 0.1 the 0.8 cap takes 9 emissions.
    /// </summary>
    private IEnumerator StartSoybean()
    {
        while (true)
        {
            SpeedTranslate();

            if (!Isdrop)
            {
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[2] = timer[2] + 5 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }

                }
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[2] = timer[2] + 8 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }

                }
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[2] = timer[2] + 4 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetSoybean", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[2]);
            }
            else if (_IsStopGet)
            {
                timer[2] = timer[2] + 8 * Time.fixedDeltaTime;
                if (timer[2] > 0.8f)
                {
                    timer[2] = 0.1f;
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    break;
                }
                GetObjectFromPool("GetSoybean", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[2]);

            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Shares timer[0] with Corn and Saccharum and grows it by 4 × fixedDeltaTime in Normal. Its
    /// closing phase leaves the wait at 0.2, matching OldSeed's reset.
    /// </summary>
    private IEnumerator StartCarrot()
    {
        while (true)
        {
            SpeedTranslate();

            if (!Isdrop)
            {
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[0] = timer[0] + 5 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }

                }
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[0] = timer[0] + 8 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }

                }
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[0] = timer[0] + 4 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetCarrot", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[0]);
            }
            else if (_IsStopGet)
            {
                timer[0] = timer[0] + 8 * Time.fixedDeltaTime;
                if (timer[0] > 0.8f)
                {
                    timer[0] = .2f;
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    break;
                }
                GetObjectFromPool("GetCarrot", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[0]);

            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Uses timer[2]; the accelerating states add 6 × fixedDeltaTime rather than 8.
    /// </summary>
    private IEnumerator StartChili()
    {
        while (true)
        {
            SpeedTranslate();

            if (!Isdrop)
            {
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[2] = timer[2] + 5 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }

                }
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[2] = timer[2] + 6 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }

                }
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[2] = timer[2] + 2 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetChili", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[2]);
            }
            else if (_IsStopGet)
            {
                timer[2] = timer[2] + 8 * Time.fixedDeltaTime;

                // The object is emitted before the cap check, so the pass that ends this coroutine
                // still emits one more object, without waiting.
                GetObjectFromPool("GetChili", new Vector3(1.667f, 1.667f, 0));

                if (timer[2] > 0.8f)
                {
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    print("sdas");
                    timer[2] = 0.1f;
                    break;
                }

                yield return new WaitForSeconds(timer[2]);
            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }

    }

    private IEnumerator StartCotton()
    {
        while (true)
        {
            SpeedTranslate();
            if (!Isdrop)
            {
                // Cotton adds 4 × fixedDeltaTime on every emission before the distance and state
                // checks, so its wait grows faster than Chili's on the same index.
                timer[2] = timer[2] + 4 * Time.fixedDeltaTime;
                if (timer[2] >= 0.8f)
                {
                    timer[2] = 0.8f;
                    Isdrop = true;
                }

                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[2] = timer[2] + 5 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }

                }
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[2] = timer[2] + 6 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }

                }
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[2] = timer[2] + 2 * Time.fixedDeltaTime;
                    if (timer[2] >= 0.8f)
                    {
                        timer[2] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetCotton", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[2]);
            }
            else if (_IsStopGet)
            {
                timer[2] = timer[2] + 8 * Time.fixedDeltaTime;
                if (timer[2] > 0.8f)
                {
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    timer[2] = 0.1f;
                    // yield break ends the coroutine, just as break does in the other crops, since
                    // nothing follows their loops.
                    yield break;

                }
                GetObjectFromPool("GetCotton", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[2]);

            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Shares timer[0]. The closing phase grows the wait by 20 × fixedDeltaTime. With 0.02 steps
    /// and a wait of 0.3 it emits once, waits 0.7 s and then ends; from the 0.8 cap it ends at once
    /// without emitting.
    /// </summary>
    private IEnumerator StartSaccharum()
    {

        while (true)
        {
            SpeedTranslate();

            if (!Isdrop)
            {
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[0] = timer[0] + 5 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }

                }
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[0] = timer[0] + 8 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }

                }
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[0] = timer[0] + 4 * Time.fixedDeltaTime;
                    if (timer[0] >= 0.8f)
                    {
                        timer[0] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetSaccharum", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[0]);
            }
            else if (_IsStopGet)
            {
                timer[0] = timer[0] + 20 * Time.fixedDeltaTime;
                if (timer[0] > 0.8f)
                {
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    timer[0] = 0.8f;
                    break;
                }
                GetObjectFromPool("GetSaccharum", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[0]);

            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Uses timer[1]. Normal growth is only 1 × fixedDeltaTime, the slowest of all the crops, and
    /// the closing phase grows by 20 × fixedDeltaTime against a cap of 1.
    /// </summary>
    private IEnumerator StartSunflower()
    {
        while (true)
        {
            SpeedTranslate();
            if (!Isdrop)
            {
                if ((transform.position.x - SeedXPos > 2) || (transform.position.x - SeedXPos) < -0.5f)
                {
                    timer[1] = timer[1] + 5 * Time.fixedDeltaTime;
                    if (timer[1] >= 1)
                    {
                        timer[1] = 1;
                        Isdrop = true;
                    }

                }
                if (CarController._instance.carstate == CarState.DrafCar || CarController._instance.carstate == CarState.Accelerate || CarController._instance.carstate == CarState.LeftMove)
                {
                    timer[1] = timer[1] + 8 * Time.fixedDeltaTime;
                    if (timer[1] >= 1)
                    {
                        timer[1] = 1;
                        Isdrop = true;
                    }

                }
                else if (CarController._instance.carstate == CarState.Normal)
                {
                    timer[1] = timer[1] + 1 * Time.fixedDeltaTime;
                    if (timer[1] >= 0.8f)
                    {
                        timer[1] = 0.8f;
                        Isdrop = true;
                    }
                }
                GetObjectFromPool("GetSunflower", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[1]);
            }
            else if (_IsStopGet)
            {
                timer[1] = timer[1] + 20 * Time.fixedDeltaTime;
                if (timer[1] > 1)
                {
                    NormalSpeedAndForce();
                    //允许加速音乐播放
                    AudioControl = true;
                    timer[1] = 0.1f;
                    break;
                }
                GetObjectFromPool("GetSunflower", new Vector3(1.667f, 1.667f, 0));
                yield return new WaitForSeconds(timer[1]);
            }
            else
            {
                StopGetSeedAudio();
                yield return new WaitForFixedUpdate();
            }
        }
    }

    #endregion

    protected void OnTriggerEnter2D(Collider2D other)
    {
        // Each SpwanSoil starts a new crop coroutine, and Isdrop true keeps it idle until an
        // OldSeed trigger arrives.
        if (other.CompareTag("SpwanSoil"))
        {
            _LeftPos = other.transform.position.x;
            //设置牛叉的动力学参数
            GrowSeedSpeedAndForce();
            other.gameObject.SetActive(false);
            _IsStopGet = false;
            Isdrop = true;

            WhichPtSelectByString();
            
            DriverAnimation._instance.BeHappy();
        }
        if (other.CompareTag("StopSpwanSoil"))
        {
            other.gameObject.SetActive(false);
            // Setting Isdrop true here cuts off a harvest in progress, so the running coroutine
            // goes into its closing phase on its next pass.
            StopGetSeedAudio();
            _IsStopGet = true;
            Isdrop = true;
            App.MgrAudio.Play("tractor_speed_up", false, 1, 1);
            Ground.SetActive(false);
        }
        //开
        if (other.CompareTag("OldSeed"))
        {
            PlayGetSeedAudio();
            SeedXPos = other.transform.position.x;
            // Resets every wait, not only the running crop's, and clears both flags so the
            // coroutine starts emitting on its next pass.
            timer[0] = 0.2f;
            timer[1] = 0.1f;
            timer[2] = 0.1f;
            Isdrop = false;
            _IsStopGet = false;
            DriverAnimation._instance.BeHappy();
        }
        if (other.tag == "SoilGround")
        {
            Ground = other.gameObject;
        }
    }
    /// <summary>
    /// Starts the coroutine that matches seedps; a value outside the listed cases starts nothing.
    /// </summary>
    private void WhichPtSelect()
    {
        switch (seedps)
        {
            case SeedPsTyep.Corn:
                StartCoroutine(StartCorn());
                break;
            case SeedPsTyep.Wheat:
                StartCoroutine(StartWheat());
                break;
            case SeedPsTyep.Soybean:
                StartCoroutine(StartSoybean());
                break;
            case SeedPsTyep.Carrot:
                StartCoroutine(StartCarrot());
                break;
            case SeedPsTyep.Chili:
                StartCoroutine(StartChili());
                break;
            case SeedPsTyep.Cotton:
                StartCoroutine(StartCotton());
                break;
            case SeedPsTyep.Saccharum:
                StartCoroutine(StartSaccharum());
                break;
            case SeedPsTyep.Sunflower:
                StartCoroutine(StartSunflower());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reads the seed name for SceneId 1 to 4. Any other id leaves the name empty, so no case
    /// matches and no coroutine starts. Matching is exact and case-sensitive.
    /// </summary>
    private void WhichPtSelectByString()
    {
        string seedname = string.Empty;
        if (SceneId == 1)
        {
            seedname = data.Scene1SeedName;
        }else if  (SceneId == 2)
        {
            seedname = data.Scene2SeedName;
        } else if (SceneId == 3)
        {
            seedname = data.Scene3SeedName;
        }else  if (SceneId == 4)
        {
            seedname = data.Scene4SeedName;
        }

        switch (seedname)
        {
            case "Corn":
                StartCoroutine(StartCorn());
                break;
            case "Wheat":
                StartCoroutine(StartWheat());
                break;
            case "Soybean":
                StartCoroutine(StartSoybean());
                break;
            case "Carrot":
                StartCoroutine(StartCarrot());
                break;
            case "Chili":
                StartCoroutine(StartChili());
                break;
            case "Cotton":
                StartCoroutine(StartCotton());
                break;
            case "Saccharum":
                StartCoroutine(StartSaccharum());
                break;
            case "Sunflower":
                StartCoroutine(StartSunflower());
                break;
            default:
                break;
        }

    }

    #region 对象池
    /// <summary>
    /// Reuses the first pooled object under the clone name, or instantiates the SceneData prefab
    /// when none is pooled. Keys carry "(Clone)" because Unity names instances that way and
    /// ReturnTopool keys by go.name.
    /// </summary>
    public void GetObjectFromPool(string PrefabName, Vector3 scal)
    {
        GameObject go = null;
        if (PoolList.ContainsKey(PrefabName + "(Clone)"))
        {
            if (PoolList[PrefabName + "(Clone)"].Count > 0)
            {
                go = PoolList[PrefabName + "(Clone)"][0];
                PoolList[PrefabName + "(Clone)"].RemoveAt(0);
                // Position is set before parenting and is kept as a world position. The scale is
                // set after parenting, so 1.667 is relative to Ts.
                go.transform.position = Pos;
                go.transform.parent = Ts;
                go.transform.localScale = scal;
            }
            else
            {
                go = Instantiate(data.GetSecondToolGm(PrefabName)) as GameObject;
                go.transform.position = Pos;
                go.transform.parent = Ts;
                go.transform.localScale = scal;
            }
        }
        else
        {
            go = Instantiate(data.GetSecondToolGm(PrefabName)) as GameObject;
            go.transform.position = Pos;
            go.transform.parent = Ts;
            go.transform.localScale = scal;
        }
        // The renderer and the position tween are reset on every use, whether the object was
        // reused or new, before it is activated.
        go.GetComponent<SpriteRenderer>().enabled = true;
        go.GetComponent<TweenPosition>().PlayForward();
        go.SetActive(true);
    }

    /// <summary>
    /// Files an object under its current name, creating the list on first use, and deactivates it.
    /// GetObjectFromPool only finds it when that name equals a prefab name plus "(Clone)".
    /// </summary>
    public void ReturnTopool(GameObject go)
    {
        string PrefabName = go.name;

        if (PoolList.ContainsKey(PrefabName))
        {
            PoolList[PrefabName].Add(go);
        }
        else
        {
            PoolList[PrefabName] = new List<GameObject>() { go };
        }
        go.SetActive(false);
    }

    #endregion
    /// <summary>
    /// 速度转换
    /// </summary>
    private void SpeedTranslate()
    {
        // AudioControl is true while normal limits apply. Moving behind the trigger x from power
        // mode restores normal limits and plays the speed-up sound once. Moving ahead again
        // reapplies power mode once. Unlike sowing, the limits are set only on these crossings.
        if (transform.position.x < _LeftPos)
        {

            if (!AudioControl)
            {
                NormalSpeedAndForce();
                App.MgrAudio.MultPlay("tractor_speed_up", 1, 1);
                AudioControl = true;
            }
        }
        else if (AudioControl)
        {
            AudioControl = false;
            GrowSeedSpeedAndForce();
        }
    }
    //大力模式
    private void GrowSeedSpeedAndForce()
    {
        // Force 20 and top speed 5 during harvest: stronger and faster than sowing's 15 and 2.
        CarController._instance.MaxForce = 20;
        CarController._instance.MaxSpeed = 5;
    }
    private void NormalSpeedAndForce()
    {
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }

    public void PlayGetSeedAudio()
    {
        if (PlayGetAudio)
        {
            GetAd.Play();
            PlayGetAudio = false;
        }

    }
    public void StopGetSeedAudio()
    {
        if (!PlayGetAudio)
        {
            PlayGetAudio = true;
            GetAd.Stop();
        }

    }
}
