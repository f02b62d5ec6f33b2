/*
 * Runs sowing for the seed-planting tractor. Entering a SpwanSoil trigger switches the car to the
 * sowing speed caps and brakes it. The first such trigger only fades in the SpriteShade tween and
 * sets the car state to GrowSeed; later ones start the GrowSeed coroutine. Every fixed step that
 * coroutine picks speed caps by position, drops pairs of seed prefabs into a per-land parent, and
 * runs the sowing loop and the Tps tweens while the car moves forward over unsown land. A
 * StopSpwanSoil trigger ends it, restores the saved caps and marks the current SoilLand as Growed;
 * on grown land, SoilGround stays only replay the tweens through AnimationPlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class YellowGrowSeedCar : MonoBehaviour {
    public static YellowGrowSeedCar _instance;
    TweenAlpha _ShaderTa;
    public TweenPosition[] Tps;
    public Transform OutSeed1;
    public Transform OutSeed2;
    Transform _SeedParent;
    private float _StartXPos;
    private float MaxSpeed=10;
    private float _LeftPos;
    private int LandNumber=1;
    private bool IsSelectedSeed=false;

    private bool AddSpeed=true;


    private float Maxforce;


    GameObject SeedPrefaGm;
	// Use this for initialization
	void Start () {

        _ShaderTa = GameObject.Find("SpriteShade").GetComponent<TweenAlpha>();

        // The car's starting caps are saved here so NormalSpeedAndForce can restore them after
        // sowing.
        MaxSpeed = CarController._instance.MaxSpeed;
        Maxforce = CarController._instance.MaxForce;


        // Play creates the looping source and it is stopped at once; the source is kept for
        // PlayGrowAudio and StopGrowAudio.
        GrowAudio = App.MgrAudio.Play("tractor-sowing_loop", true, 1, 1);
        GrowAudio.Stop();

    }
    /// <summary>
    /// 耕地
    /// </summary>
    /// <returns></returns>
    IEnumerator GrowSeed()
    {
        bool play=true;
        // Each run uses the next land's parent: the first run looks up Land1SeedShow, the second
        // Land2SeedShow.
        _SeedParent = GameObject.Find("ToolGm/LandSeedShow/Land" + LandNumber + "SeedShow").transform;
    
        LandNumber++;
        SeedPrefaGm = Camera.main.GetComponent<SceneData>().GetGrowSeed();
        bool PlayAnimation = false;
        bool StartGrow=false;

        List<GameObject> YellowSeedList = new List<GameObject>();
        GameObject go=null;
        while (true)
        {
           
            SpeedTranslate();


            if (transform.position.x - _StartXPos > 0.5f)
            {
                StartGrow = true;
            }
            // StartGrow above turns on once the car is 0.5 past the start x and stays on for the
            // run. This drop threshold is rolled again each step between 0.7 and 1, so seed
            // spacing varies.
            if (transform.position.x - _StartXPos > Random.Range(0.7f,1f))
            {

                PlayGrowAudio(ref play);

                // Seeds drop only while the first tween has lowered its object to a local y of
                // -2.3 or below. The start x then moves to the car, so the next pair waits another
                // 0.7 to 1 units.
                if (Tps[0].transform.localPosition.y <= -2.3f)
                {
                    _StartXPos = transform.position.x;

                    go = Instantiate(SeedPrefaGm, OutSeed1.position, Quaternion.identity)as GameObject;

                    YellowSeedList.Add(go);

                    go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(2, 1);
            
                    //把gameObjece的名字改为SeedPrefaGm的名字,确保释放的种子的名字一样
                    go.name = SeedPrefaGm.name;
                    go.transform.parent = _SeedParent;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 27;


                    go = Instantiate(SeedPrefaGm, OutSeed2.position, Quaternion.identity) as GameObject;

                    YellowSeedList.Add(go);
                    
                    go.GetComponent<Rigidbody2D>().velocity = CarController._instance.CarBody.velocity + new Vector2(2, 1);
                    go.name = SeedPrefaGm.name;
                    go.transform.parent = _SeedParent;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 27;

                    // This wait pauses the whole loop, including SpeedTranslate, for 0.1 seconds
                    // before the pair is raised from sorting order 27 to 30.
                    yield return new WaitForSeconds(0.1f);
                    
                    for (int i=0; i < YellowSeedList.Count; i++)
                    {
                        YellowSeedList[i].GetComponent<SpriteRenderer>().sortingOrder = 30;
                    }

                    YellowSeedList.Clear();
                }
            }




            // The tweens start once per forward run, when the car moves right faster than 0.2,
            // sowing has started and it is inside the land bounds. Any other step stops the sound,
            // rearms it and rewinds the tweens.
            if (CarController._instance.CarBody.velocity.x > 0.2f&&StartGrow&&IsInLand)
            {
                if (PlayAnimation == false)
                {
                    for (int i = 0; i < Tps.Length; i++)
                    {

                        Tps[i].PlayForward();
                    }
                    PlayAnimation=true;
                }

                
            }
            else
            {
                StopGrowAudio(ref play);

                for (int i = 0; i < Tps.Length; i++)
                {
                    Tps[i].enabled = false;
                    Tps[i].ResetToBeginning();
                    PlayAnimation = false;
                }
            }

            yield return new WaitForFixedUpdate();
        }
    }

    AudioSource GrowAudio;

    /// <summary>
    /// 读取Resouces文件夹里的种子prefab，并赋值
    /// </summary>
    GameObject LoadSeedPrefab(string SeedName)
    {
        // Resources.Load returns null when Seed/SeedName is missing, so the result can be null.
        return Resources.Load("Seed/"+SeedName)as GameObject;
    }



    List<SoilLand> mHadGrowSeedLand = new List<SoilLand>();

    bool IsInLand;


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("SpwanSoil"))
        {
            // Both positions start at the soil trigger's x. _StartXPos measures seed spacing, and
            // _LeftPos is the line behind which SpeedTranslate restores the normal caps.
            _StartXPos= other.transform.position.x;
            _LeftPos = other.transform.position.x;

            GrowSeedSpeedAndForce();
            // Deactivating the trigger keeps each soil entry from firing twice.
            other.gameObject.SetActive(false);


            

            StartCoroutine(CarSpeedReduce());
            
            // Starting GrowSeed by name lets the StopSpwanSoil branch stop it with
            // StopCoroutine("GrowSeed"). The first SpwanSoil only sets up the fade and the car
            // state; each later one starts a sowing run.
            if (IsSelectedSeed == false)
            {
                _ShaderTa.PlayForward(); 
                CarController._instance.carstate = CarState.GrowSeed;
            }
            else
            StartCoroutine("GrowSeed");

            IsSelectedSeed = true;
            DriverAnimation._instance.BeHappy();


        }

     
      
        if (other.CompareTag("StopSpwanSoil"))
        {
            other.gameObject.SetActive(false);
            StopCoroutine("GrowSeed");
            GrowAudio.Stop();

            NormalSpeedAndForce();
            App.MgrAudio.Play("tractor_speed_up", false, 1, 1);
            for (int i = 0; i < Tps.Length; i++)
            {
                Tps[i].enabled = false;
                Tps[i].ResetToBeginning();
            }
            // Marking the land grown sends later SoilGround stays on it to AnimationPlay instead
            // of the land-bounds check.
            if(NowSoilLand != null)
            {
                NowSoilLand.Growed = true;
            }
            DriverAnimation._instance.BeHappy();
        }

        if(other.CompareTag("SoilGround"))
        {
            if(NowSoilLand != null)
            {
                // Keeps whichever SoilLand lies furthest right, so the newest land ahead becomes
                // current.
                if(NowSoilLand.transform.position.x < other.transform.position.x)
                {
                    NowSoilLand = other.GetComponent<SoilLand>();
                }
            }
            else
            {
                NowSoilLand = other.GetComponent<SoilLand>();
            }
        }


        

    }

    public SoilLand NowSoilLand;
    bool IsPlayAnimation;
    /// <summary>
    /// 进入土地平台,先判断目前所进入的平台是否是
    /// 已经成长过的土地,如果平台是则播放动画,
    /// 反之不播放.超过土地长度
    /// 则不播放动画
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "SoilGround")
        {
            // The grown check reads NowSoilLand, while the bounds come from the collider being
            // stayed in; the tractor counts as in land strictly between them.
            if(NowSoilLand.Growed == false)
            {
                #region  进入土地判
                if (transform.position.x > other.GetComponent<SoilLand>().LeftTriggerTs.position.x && transform.position.x < other.GetComponent<SoilLand>().RightTriggerTs.position.x)
                {
                    //进入土地平台
                    IsInLand = true;
                }
                else
                {
                    //离开土地平台
                    IsInLand = false;
                }
                #endregion
            }
            else
            {
                AnimationPlay();
            }
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "SoilGround")
        {
            // On unsown land, leaving only clears IsInLand, which GrowSeed reads to stop the
            // tweens; on grown land the tweens are rewound here.
            if (NowSoilLand.Growed == false)
            {
                IsInLand = false;
            }
            else
            {
                //离开土地就停止动画
                for (int i = 0; i < Tps.Length; i++)
                {
                    Tps[i].enabled = false;
                    Tps[i].ResetToBeginning();
                    IsPlayAnimation = false;
                }
            }
        }
    }

    void SpeedTranslate()
    {
        // Behind _LeftPos the normal caps apply and the speed-up sound plays once per crossing,
        // guarded by AddSpeed; ahead of it the sowing caps apply.
        if (transform.position.x < _LeftPos)
        {
            NormalSpeedAndForce();
            if (AddSpeed == false)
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

    void GrowSeedSpeedAndForce()
    {
        // Sowing caps speed at 2 with force 15; CarSpeedReduce brakes the car toward that cap.
        CarController._instance.MaxForce = 15;
        CarController._instance.MaxSpeed = 2.0f;
    }

    void NormalSpeedAndForce()
    {
        CarController._instance.MaxForce = Maxforce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }

    IEnumerator CarSpeedReduce()
    {
        // Removes 0.7 from the x speed every 0.05 seconds until it is 2 or less: from 6 it takes
        // six steps, ending at 1.8 after about 0.3 seconds.
        while (CarController._instance.CarBody.velocity.x  > 2)
        {
            CarController._instance.CarBody.velocity -= new Vector2(0.7f, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }

    void AnimationPlay()
    {
        // On grown land the tweens play once when the car moves right faster than 1 and is past
        // the land's LeftTriggerTs; otherwise they are rewound and rearmed.
        if (CarController._instance.CarBody.velocity.x > 1f)
        {
            if (transform.position.x > NowSoilLand.LeftTriggerTs.position.x)
            {
                if (IsPlayAnimation == false)
                {
                    for (int i = 0; i < Tps.Length; i++)
                    {
                        Tps[i].PlayForward();
                    }
                    IsPlayAnimation = true;
                }
            }
            else
            {
                for (int i = 0; i < Tps.Length; i++)
                {
                    Tps[i].enabled = false;
                    Tps[i].ResetToBeginning();
                    IsPlayAnimation = false;
                }
            }
        }
        else
        {
            for (int i = 0; i < Tps.Length; i++)
            {
                Tps[i].enabled = false;
                Tps[i].ResetToBeginning();
                IsPlayAnimation = false;
            }
        }
    }
    void PlayGrowAudio(ref bool Play)
    {
        // The caller's flag makes Play run only once until StopGrowAudio sets it back to true.
        if (Play)
        {

            GrowAudio.Play();
            Play = false;
        }
    }

    void StopGrowAudio(ref bool play)
    {
        GrowAudio.Stop();
        play = true;
    }
}
