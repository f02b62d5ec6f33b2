/*
 * Lays soil tiles as the car carries this drawer past a start marker, as a variant of
 * OrangeSoliSpwan with other prefab choices and offsets. Trigger contacts drive the flow:
 * "SoilGround" records the current land and starts the plowing loop, and "SpwanSoil" sets the left
 * border and starts the animator and particles. AnimationStarSpwan then lays the opening tile and
 * starts the SpwanSoil coroutine. Each physics step, that coroutine sets the car's speed limits by
 * which side of the border it is on, and lays forward or closing tiles by car state and horizontal
 * velocity. "StopSpwanSoil" lays the final tile, marks the land farmed, restores normal limits and
 * stops the coroutine.
 */
using UnityEngine;
using System.Collections;

public class GreenSoilSpwan : OrangeSoliSpwan {
    /// <summary>
    /// X of the last tile laid by the coroutine's first two branches. It starts one unit behind the
    /// drawer, so the first "x - _xdis &gt;= 0" check passes at once.
    /// </summary>
    private float _xdis;
    /// <summary>
    /// Vertical drop applied to the opening tile and to every forward tile laid in the coroutine's
    /// third branch.
    /// </summary>
    public float YDIs = 0.28f;

    #region 初始化
    private void Start()
    {
        // Must run first: it fills SoilNamesGm, LastIndex, LandPs and the stored normal
        // MaxSpeed/MaxForce that the rest of this class reads.
        base.Start();
        _xdis = transform.position.x - 1;
        //坐标参考参数
    }

    #endregion
    /// <summary>
    /// 开始播放动画
    /// </summary>
    public void AnimationStarSpwan()
    {
        // The "SpwanSoil" trigger here does not lay a tile or start the coroutine, so drawing
        // begins only when this method runs. It must assign go before SpwanSoil starts, because
        // the third branch reads go's position every step.
        go = Instantiate(SoilNamesGm[0], transform.position - new Vector3(0, YDIs, 0), Quaternion.identity) as GameObject;
        go.transform.parent = SoilParent;

        GrowSeedSpeedAndForce();
        // Started by name so that StopCoroutine("SpwanSoil") in OnTriggerEnter2D can stop it;
        // Unity's string overload stops only coroutines started this way.
        StartCoroutine("SpwanSoil");
    }
    public override void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "SpwanSoil")
        {
            // The marker's x becomes the left border: right of it the car is slowed and tiles are
            // laid, left of it normal limits return.
            LeftSpwanSpoilXpos = other.transform.position.x;
            other.gameObject.SetActive(false);

            //开始绘制土块
            AnRender.enabled = true;
            _AM.Play("Lidi");

            LandPs.Play();
            DriverAnimation._instance.BeHappy();
        }
        if (other.tag == "StopSpwanSoil" && !_IsOut)
        {
			// Precondition: a "SoilGround" contact must have set NowSoilLand before this marker is
			// reached.
			NowSoilLand.GetComponent<SoilLand>().farming = true;

            _IsOut = true;
            //停止绘制把制作好的生成到之前绘制的地方上
            GameObject endSoil = Instantiate(SoilNamesGm[LastIndex - 1], transform.position, Quaternion.identity) as GameObject;
            // The final tile here is LastIndex - 1, one before the base class's choice, so
            // SoilNames needs at least two entries.
            endSoil.name = SoilNames[LastIndex - 1];
            endSoil.transform.parent = SoilParent;

            if (LandPs.isPlaying)
            {
                LandPs.Stop();
            }
            AnRender.enabled = false;
            NormalSpeedAndForce();
            App.MgrAudio.Play("tractor_speed_up", false);
            // Stopping the coroutine also discards its local AddSpeed, soil and j; the next start
            // begins fresh.
            StopCoroutine("SpwanSoil");

            other.gameObject.SetActive(false);
            // _IsOut goes true and back to false within this one call.
            _IsOut = false;
            DriverAnimation._instance.BeHappy();
        }
        if (other.tag == "SoilGround")
        {
            // LidiAd is the looping handle created in the base Start; each ground contact restarts
            // it.
            LidiAd.Play();
            NowSoilLand = other.gameObject;
        }
    }

    /// <summary>
    /// Replaces the base loop. Backward and final tiles use LastIndex - 1, forward tiles use
    /// LastIndex with a YDIs drop and no cycling, and velocity thresholds are 0.1 instead of 0.5.
    /// </summary>
    public override IEnumerator SpwanSoil()
    {
        // True at the start, so no speed-up sound plays while the drawer is still left of the
        // border.
        bool AddSpeed = true;
        GameObject soil = null;
        // Counts backward tiles laid since forward drawing last resumed; the third branch allows
        // one per reversal.
        int j = 0;
        while (true)
        {
            SpeedTranslate(ref AddSpeed);
            bool drawn = false;

            if (CarController._instance.carstate == CarState.DrafCar && !IsDrag)
            {
                //左边没有绘制要加点
                if (transform.position.x > LeftSpwanSpoilXpos)
                {
                    //向右绘制
                    if (CarController._instance.CarBody.velocity.x > 0.05f)
                    {
                        //生成土块
                        if (transform.position.x - _xdis >= SpwanDis)
                        {
                            // LastIndex is the last prefab; _xdis then moves to this tile so
                            // the next one needs another SpwanDis of travel.
                            soil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                            soil.name = SoilNames[LastIndex];
                            soil.transform.parent = SoilParent;
                            _xdis = soil.transform.position.x;
                        }
                    }
                    else
                    {
                        // Not moving right: one backward tile is laid if the drawer is at or past
                        // _xdis, then rendering stops and IsDrag is set. IsDrag keeps both first
                        // branches off until the third branch clears it.
                        if (CarController._instance.CarBody.velocity.x <= 0.05f)
                        {
                            //向左绘制
                            if (transform.position.x - _xdis >= 0f)
                            {
                                //生成土块
                                soil = Instantiate(SoilNamesGm[LastIndex - 1], transform.position, transform.rotation) as GameObject;
                                soil.name = SoilNames[LastIndex - 1];
                                soil.transform.parent = SoilParent;
                                _xdis = soil.transform.position.x;
                                j++;
                            }
                        }
                        AnRender.enabled = false;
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
                // Same steps as the drag branch, except that it hides the drawer's own
                // SpriteRenderer instead of AnRender.
                if (transform.position.x > LeftSpwanSpoilXpos)
                {
                    if (CarController._instance.CarBody.velocity.x > 0.05f)
                    {
                        //生成土块
                        if (transform.position.x - _xdis >= SpwanDis)
                        {
                            soil = Instantiate(SoilNamesGm[LastIndex], transform.position, Quaternion.identity) as GameObject;
                            soil.name = SoilNames[LastIndex];
                            soil.transform.parent = SoilParent;
                            _xdis = soil.transform.position.x;
                        }
                    }
                    else
                    {
                        if (CarController._instance.CarBody.velocity.x <= 0.05f)
                        {
                            //向左绘制
                            if (transform.position.x - _xdis >= 0f)
                            {
                                //生成土块
                                soil = Instantiate(SoilNamesGm[LastIndex - 1], transform.position, transform.rotation) as GameObject;
                                soil.name = SoilNames[LastIndex - 1];
                                soil.transform.parent = SoilParent;
                                _xdis = soil.transform.position.x;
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
                    //第一次生成错误
                    if (IsDrag && soil != null)
                    {
                        // Re-parents the tile laid by the branch that set IsDrag.
                        soil.transform.parent = SoilParent;
                    }
                    if (CarController._instance.CarBody.velocity.x > 0.1f)
                    {
                        if (LandPs.isStopped)
                        {
                            LandPs.Play();
                        }
                        //生成土块
                        if (transform.position.x - _xdis >= 0f)
                        {
                            // Forward motion at or past _xdis resumes drawing: IsDrag clears so
                            // the forward-tile step below can run, and j resets so a later
                            // reversal can lay one backward tile again.
                            IsLandLeftBorder = true;
                            IsDrag = false;
                            //初始位置绘制一个
                            j = 0;
                            // Shows AnRender once the drawer is no more than 0.01 behind go; with
                            // go at 3.000, a drawer at 2.995 gives -0.005 and passes.
                            if (transform.position.x - go.transform.position.x >= -0.01f)
                            {
                                AnRender.enabled = true;
                            }
                        }

                    }
                    else
                    {
                        if (CarController._instance.CarBody.velocity.x < -0.1f)
                        {
                            // j caps this at one backward tile per reversal; it stays at 1 until
                            // forward motion resets it.
                            if (j < 1)
                            {
                                go = Instantiate(SoilNamesGm[LastIndex - 1], transform.position, transform.rotation) as GameObject;
                                go.name = SoilNames[LastIndex - 1];
                                go.transform.parent = SoilParent;
                                j++;
                            }
                            AnRender.enabled = false;
                        }
                        if (LandPs.isPlaying)
                        {
                            LandPs.Stop();
                        }
                    }
                    
                    // A forward tile every SpwanDis of travel from the last one. If SpwanDis were
                    // 0.5 with go at 2.0, a drawer at 2.5 lays a tile at (2.4, y - YDIs), and that
                    // tile becomes the new reference.
                    if (transform.position.x - go.transform.position.x >= SpwanDis && !IsDrag)
                    {
                        if (LandPs.isStopped)
                        {
                            LandPs.Play();
                        }
                        go = Instantiate(SoilNamesGm[LastIndex], transform.position-new Vector3(0.1f,YDIs,0), Quaternion.identity) as GameObject;
                        go.name = SoilNames[LastIndex];
                        go.transform.parent = SoilParent;
                    }
                    drawn = true;
                }   
            }
            // Nothing was handled above: either the drawer is at or left of the border, or the
            // state is DrafCar with IsDrag set.
            if (!drawn)
            {
                ////如果收回土块
                if (IsLandLeftBorder)
                {
                    // Reversing back over the border while still rendering lays one final tile
                    // there; clearing IsLandLeftBorder stops a repeat until forward drawing sets
                    // it again.
                    if (transform.position.x <= LeftSpwanSpoilXpos && AnRender.enabled)
                    {
                        //返回的时候关掉
                        if (CarController._instance.CarBody.velocity.x < -0f)
                        {
                            soil = Instantiate(SoilNamesGm[LastIndex - 1], transform.position, Quaternion.identity) as GameObject;
                            soil.name = SoilNames[LastIndex - 1];
                            soil.transform.parent = SoilParent;
                            IsLandLeftBorder = false;
                        }
                    }
                }
                if (LandPs.isPlaying)
                {
                    LandPs.Stop();
                }
                // AnRender is hidden only when moving left at or before the border.
                if (CarController._instance.CarBody.velocity.x < 0f)
                {
                    if (transform.position.x <= LeftSpwanSpoilXpos)
                    {
                        AnRender.enabled = false;
                    }
                }
            }
            // One pass per physics step.
            yield return new WaitForFixedUpdate();
        }
    }
    /// <summary>
    /// Left of the border, normal limits are restored and a speed-up sound plays once per crossing.
    /// AudioControl goes true after the sound and back to false once the drawer is right of the
    /// border, so driving back and forth plays it once per return.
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
        // Fixed slow limits while drawing; NormalSpeedAndForce undoes them.
        CarController._instance.MaxForce = 25;
        CarController._instance.MaxSpeed = 4f;
    }
    private void NormalSpeedAndForce()
    {
        // Restores the values captured in the base Start, not any limits set on the car after
        // that.
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }
}
