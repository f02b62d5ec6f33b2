/*
 * Lays a chain of soil tiles as the car carries this drawer right of a start marker, then closes
 * it at a stop marker. Start resolves each name in SoilNames to a prefab through SceneData and
 * caches the car's normal speed limits. A "SpwanSoil" contact lays the opening tile and starts the
 * SpwanSoil coroutine. The coroutine runs every physics step and reads and writes inherited state:
 * IsDrag, IsLandLeftBorder, go and the left border. "StopSpwanSoil" lays the closing tile,
 * restores limits and stops the coroutine, and "SoilGround" records which land is being worked.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base soil drawer: SoilNames and SoilNamesGm must match index for index; index 0 is the opening
/// tile, LastIndex is the closing tile, and 1..LastIndex are cycled while driving.
/// </summary>
public class OrangeSoliSpwan : SoilSpwan
{
    public string[] SoilNames;
    protected int LastIndex;
    [SerializeField]
    private int First;
    public Animator _AM;
    protected TweenScale Ts;
    /// <summary>
    /// X of the last tile laid by the first two coroutine branches; it starts one unit behind the
    /// drawer so the first "x - xdis &gt;= 0" check passes.
    /// </summary>
    private float xdis;
    public GameObject[] SoilNamesGm;
    #region 初始化
    public void Start()
    {
        // Requires a scene object named "SoilParent"; every tile is parented under it.
        SoilParent = GameObject.Find("SoilParent").transform;
        // Captured once so NormalSpeedAndForce can restore the car's limits after the slow plowing
        // limits.
        MaxSpeed = CarController._instance.MaxSpeed;
        MaxForce = CarController._instance.MaxForce;
        LandPs = GetComponentInChildren<ParticleSystem>();
        // An empty SoilNames makes it -1.
        LastIndex = SoilNames.Length - 1;
        xdis = transform.position.x - 1;
		// Rebuilt from SoilNames, so any prefabs assigned in the inspector are replaced by
		// SceneData lookups.
		SoilNamesGm = new GameObject[SoilNames.Length];
		for (int i = 0; i < SoilNames.Length; i++) {
			SoilNamesGm [i] = Camera.main.GetComponent<SceneData> ().GetSoil (SoilNames [i]);
		}

        // Played and stopped at once to keep a handle to the looping sound, which SoilGround
        // contacts restart.
        LidiAd = App.MgrAudio.Play("tractor-plowing_loop", true);
        LidiAd.Stop();
    }
    #endregion

    public override void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "SpwanSoil")
        {
            other.gameObject.SetActive(false);
            // The marker's x becomes the left border used by SpeedTranslate and every coroutine
            // branch.
            LeftSpwanSpoilXpos = other.transform.position.x;
			GetComponent<SpriteRenderer>().enabled = true;

            LandPs.Play();

            //开始绘制土块
            go = Instantiate(SoilNamesGm[0], transform.position, Quaternion.identity) as GameObject;
            go.name = SoilNames[0];
            go.transform.parent = SoilParent;

            GrowSeedSpeedAndForce();
            // Started by name so StopCoroutine("SpwanSoil") below can stop it.
            StartCoroutine("SpwanSoil");
            DriverAnimation._instance.BeHappy();
        }
        if (other.tag == "StopSpwanSoil" && !_IsOut)
        {
			// Precondition: a "SoilGround" contact must have set NowSoilLand first.
			NowSoilLand.GetComponent<SoilLand>().farming = true;
            _IsOut = true;
            LidiAd.Stop();
            //停止绘制把制作好的生成到之前绘制的地方上
            GameObject endSoil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
            endSoil.name = SoilNames[LastIndex];
            endSoil.transform.parent = SoilParent;

            if (LandPs.isPlaying)
            {
                LandPs.Stop();
            }
            GetComponent<SpriteRenderer>().enabled = false;
            NormalSpeedAndForce();
            App.MgrAudio.Play("tractor_speed_up", false);
            StopCoroutine("SpwanSoil");
            LidiAd.Stop();

            other.gameObject.SetActive(false);
            // _IsOut goes true and back to false within this one call.
            _IsOut = false;
            DriverAnimation._instance.BeHappy();
        }
        if (other.tag == "SoilGround")
        {
            LidiAd.Play();
            NowSoilLand = other.gameObject;
        }
    }

    /// <summary>
    /// Overridden by GreenSoilSpwan. Local state lives only while the coroutine runs: AddSpeed for
    /// the one-shot sound, soil for the last tile from the first two branches, i for the cycle and
    /// j for backward tiles.
    /// </summary>
    public virtual IEnumerator SpwanSoil()
    {
        bool AddSpeed = true;
        GameObject soil = null;
        // Starts at 1, so index 0 is laid only by the "SpwanSoil" trigger.
        int i = 1;
        int j = 0;
        while (true)
        {
            SpeedTranslate(ref AddSpeed);
            bool drawn = false;

            // Drag state before IsDrag is set: moving right lays a LastIndex tile every SpwanDis
            // past xdis.
            if (CarController._instance.carstate == CarState.DrafCar && !IsDrag)
            {
                //左边没有绘制要加点
                if (transform.position.x > LeftSpwanSpoilXpos)
                {
                    //向右绘制
                    if (CarController._instance.CarBody.velocity.x > 0.05f)
                    {
                        //生成土块
                        if (transform.position.x - xdis >= SpwanDis)
                        {
                            soil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                            soil.name = SoilNames[LastIndex];
                            soil.transform.parent = SoilParent;
                            xdis = soil.transform.position.x;
                        }
                    }
                    else
                    {
                        // Not moving right: one LastIndex tile is laid if the drawer is at or past
                        // xdis, then the sprite is hidden and IsDrag set. That keeps this branch
                        // and the next off until the third branch clears it.
                        if (CarController._instance.CarBody.velocity.x <= 0.05f)
                        {
                            //向左绘制
                            if (transform.position.x - xdis >= 0f)
                            {
                                //生成土块
                                soil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                                soil.name = SoilNames[LastIndex];
                                soil.transform.parent = SoilParent;
                                xdis = soil.transform.position.x;
                                j++;
                            }
                        }
                        transform.GetComponent<SpriteRenderer>().enabled = false;
                        IsDrag = true;
                        if (LandPs.isPlaying)
                        {
                            LandPs.Stop();
                        }
                    }
                    drawn = true;
                }
            }
            else if (CarController._instance.carstate == CarState.Normal && !IsDrag)
            {
                // Same as the drag branch, for the Normal state.
                if (transform.position.x > LeftSpwanSpoilXpos)
                {
                    if (CarController._instance.CarBody.velocity.x > 0.05f)
                    {
                        //生成土块
                        if (transform.position.x - xdis >= SpwanDis)
                        {
                            soil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                            soil.name = SoilNames[LastIndex];
                            soil.transform.parent = SoilParent;
                            xdis = soil.transform.position.x;
                        }
                    }
                    else
                    {
                        if (CarController._instance.CarBody.velocity.x <= 0.05f)
                        {
                            //向左绘制
                            if (transform.position.x - xdis >= 0f)
                            {
                                //生成土块
                                soil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                                soil.name = SoilNames[LastIndex];
                                soil.transform.parent = SoilParent;
                                xdis = soil.transform.position.x;
                                j++;
                            }
                        }
                        if (LandPs.isPlaying)
                        {
                            LandPs.Stop();
                        }

                        transform.GetComponent<SpriteRenderer>().enabled = false;
                        IsDrag = true;
                    }
                    drawn = true;
                }
            }
            else if (CarController._instance.carstate != CarState.DrafCar)
            {
                // Reached when the state is Normal with IsDrag set, or any state other than Normal
                // or DrafCar.
                if (transform.position.x > LeftSpwanSpoilXpos)
                {
                    if (IsDrag && soil != null)
                    {
                        soil.transform.parent = SoilParent;
                    }

                    // Forward motion above 0.5 resumes drawing: particles restart and, once
                    // strictly past xdis, IsDrag clears and j resets.
                    if (CarController._instance.CarBody.velocity.x > 0.5f)
                    {
                        if (transform.position.x > LeftSpwanSpoilXpos && LandPs.isStopped)
                        {
                            LandPs.Play();
                        }
                        //生成土块
                        if (transform.position.x - xdis > 0f)
                        {
                            IsLandLeftBorder = true;
                            IsDrag = false;
                            //初始位置绘制一个
                            j = 0;

                            // Shows the sprite again once the drawer is no more than 0.5 behind
                            // go.
                            if (transform.position.x - go.transform.position.x >= -0.5f)
                            {
                                transform.GetComponent<SpriteRenderer>().enabled = true;
                            }
                        }

                    }
                    else
                    {
                        if (CarController._instance.CarBody.velocity.x < -0.5f)
                        {
                            // j caps this at one LastIndex tile per reversal until forward motion
                            // resets it.
                            if (j < 1)
                            {
                                go = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                                go.name = SoilNames[LastIndex];
                                go.transform.parent = SoilParent;
                                j++;
                            }
                            transform.GetComponent<SpriteRenderer>().enabled = false;
                        }
                        if (LandPs.isPlaying)
                        {
                            LandPs.Stop();
                        }
                    }
                    
                    // A new tile every SpwanDis from the last; if SpwanDis were 0.5 with go at
                    // 2.0, a drawer at 2.5 lays the next one and go moves to 2.5.
                    if (transform.position.x - go.transform.position.x >= SpwanDis && !IsDrag)
                    {
                        if (LandPs.isStopped)
                        {
                            LandPs.Play();
                        }
                        // Cycles through the tiles: with LastIndex 3 and First 1 the order is
                        // 1,2,3,1,2,3…; First must be a valid index.
                        go = Instantiate(SoilNamesGm[i], transform.position, Quaternion.identity) as GameObject;
                        go.name = SoilNames[i];
                        i ++;
                        if (i > LastIndex)
                        {
                            i = First;
                        }
                        go.transform.parent = SoilParent;

                    }
                    drawn = true;
                }
            }
            // Nothing above handled the step: the drawer is at or left of the border, or the state
            // is DrafCar with IsDrag set.
            if (!drawn)
            {
                //如果收回土块
                if (IsLandLeftBorder)
                {
                    // Crossing back over the border lays one closing tile; unlike GreenSoilSpwan
                    // there is no velocity or render check here.
                    if (transform.position.x <= LeftSpwanSpoilXpos)
                    {
                        go = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                        go.name = SoilNames[LastIndex];
                        go.transform.parent = SoilParent;
                        IsLandLeftBorder = false;
                    }
                }
                if (LandPs.isPlaying)
                {
                    LandPs.Stop();
                }
                // The sprite hides on any leftward motion here, whichever side of the border the
                // drawer is on.
                if (CarController._instance.CarBody.velocity.x < 0f)
                {
				    GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            // One pass per physics step.
            yield return new WaitForFixedUpdate();
        }
    }
    /// <summary>
    /// 返回
    /// </summary>
    public GameObject LoadSource(string name)
    {
        // Loads a prefab from Resources under "Soil/"; the "as" cast gives null if the asset is
        // missing or not a GameObject.
        return Resources.Load("Soil/" + name) as GameObject;
    }
    /// <summary>
    /// Left of the border: restores normal limits and plays the speed-up sound once per crossing.
    /// AudioControl stays true until the drawer is back right of the border, which re-arms the
    /// sound.
    /// </summary>
    private void SpeedTranslate(ref bool AudioControl)
    {
        if (transform.position.x < LeftSpwanSpoilXpos)
        {
            NormalSpeedAndForce();

            if (AudioControl == false)
            {
				App.MgrAudio.MultPlay("tractor_speed_up", 1f);
                AudioControl = true;
            }
        }
        else
        {
            AudioControl = false;
            GrowSeedSpeedAndForce();
        }
    }

    /// <summary>绘制的时候慢速行驶</summary>
    private void GrowSeedSpeedAndForce()
    {
        // Fixed slow limits while tiles are being laid.
        CarController._instance.MaxForce = 25;
        CarController._instance.MaxSpeed = 4f;
    }
    private void NormalSpeedAndForce()
    {
        // Restores the limits captured in Start.
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }
}
