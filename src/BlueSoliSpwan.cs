/*
 * Lays soil pieces behind a seeding tool as the car drives across a field, and switches the car
 * between a slow seeding speed and its normal limits. AnimationSpwan places the first piece and
 * starts the SpwanSoil coroutine. Trigger hits then set the field's left edge, the current ground
 * and the stop point; at the stop point the coroutine is halted and an end piece is placed. Each
 * physics step the coroutine compares the tool's x with Xdis and go, the last pieces placed, to
 * choose between a normal piece, an end piece or nothing. Car speed and force live on
 * CarController._instance and are overwritten here.
 */
using UnityEngine;
using System.Collections;


public class BlueSoliSpwan : SoilSpwan {
    
    /// <summary>
    /// Prefab keys passed to SceneData.GetSoil in Start; they also become the names of the spawned
    /// pieces.
    /// </summary>
    public string Normal;
    public string End;
    private GameObject NormalGm;
    private GameObject EndGm;

    /// <summary>
    /// X of the last piece placed by the drag and idle branches. A new normal piece needs the tool
    /// to be at least SpwanDis past it. Start sets it 1 unit behind the tool so that a first piece
    /// can come early.
    /// </summary>
    private float Xdis;
    public float Ydis;

    public Animator _Am;

    private void Start()
    {
        base.Start();
        Xdis = this.transform.position.x-1f;
        this._Am = this.GetComponent<Animator>();

        EndGm = Camera.main.GetComponent<SceneData>().GetSoil(End);
        NormalGm = Camera.main.GetComponent<SceneData>().GetSoil(Normal);
    }

    /// <summary>
    /// Sets go before the coroutine starts, since the border branch of SpwanSoil reads go.transform
    /// every step.
    /// </summary>
    public void AnimationSpwan()
    {
        go = GameObject.Instantiate(NormalGm, this.transform.position-new Vector3(0,this.Ydis,0), Quaternion.identity) as GameObject;
        go.name = Normal;
        go.transform.parent = this.SoilParent;

        this.GrowSeedSpeedAndForce();

        // Started by name so that the string StopCoroutine in OnTriggerEnter2D can stop it; the
        // string form does not stop a coroutine started from an IEnumerator.
        this.StartCoroutine("SpwanSoil");
    }
    
    public override void OnTriggerEnter2D(Collider2D other)
    {
        // Entering the field: the trigger's x becomes the left edge that every branch of SpwanSoil
        // compares against, and the trigger is disabled so it fires once.
        if (other.tag == "SpwanSoil")
        {
            this.LeftSpwanSpoilXpos = other.transform.position.x;
            other.gameObject.SetActive(false);
            this.transform.GetComponent<SpriteRenderer>().enabled = true;
            this._Am.Play("Lidi");
            this.LandPs.Play();
            DriverAnimation._instance.BeHappy();
        }
        // Reads NowSoilLand, so a SoilGround trigger must have been entered first.
        if (other.tag == "StopSpwanSoil"&&!this._IsOut)
        {
            this.NowSoilLand.GetComponent<SoilLand>().farming = true;
            this._IsOut = true;
            GameObject endSoil = GameObject.Instantiate(EndGm, this.transform.position, Quaternion.identity) as GameObject;
            endSoil.name = End;
            endSoil.transform.parent = this.SoilParent;
            if (this.LandPs.isPlaying)
            {
                this.LandPs.Stop();
            }
            this.transform.GetComponent<SpriteRenderer>().enabled = false;

            this.NormalSpeedAndForce();
            App.MgrAudio.Play("tractor_speed_up", false, 1f, 1f);

            this.StopCoroutine("SpwanSoil");
            this.LidiAd.Stop();
            other.gameObject.SetActive(false);
            this._IsOut = false;
            DriverAnimation._instance.BeHappy();
        }
        if (other.tag == "SoilGround")
        {
            this.NowSoilLand = other.gameObject;
        }
    }

    /// <summary>
    /// Runs once per physics step until stopped. AddSpeed carries SpeedTranslate's sound flag
    /// between steps. i counts the end pieces placed since the car last drove forward past Xdis,
    /// which limits reversing to one end piece.
    /// </summary>
    public override IEnumerator SpwanSoil()
    {
        bool AddSpeed=true;        
        GameObject soil = null; 
        int i = 0;
        while (true)
        {            
            this.SpeedTranslate(ref AddSpeed);

            #region 执行具体操作的改变
            // Drag branch: inside the field, moving forward lays normal pieces at SpwanDis
            // spacing, while stopping or reversing caps the run with an end piece and sets IsDrag.
            // IsDrag keeps this branch and the idle branch from running again until the border
            // branch clears it.
            if (CarController._instance.carstate == CarState.DrafCar && !this.IsDrag && this.transform.position.x > this.LeftSpwanSpoilXpos)
            {
                #region 具体实践播种操作
                if ((CarController._instance.CarBody.velocity.x) > 0.05f)
                {
                    // Example: with SpwanDis 0.5, Xdis 2.0 and the tool at 2.6, 0.6 is at least
                    // 0.5, so a piece is placed and Xdis becomes 2.6.
                    if (this.transform.position.x - Xdis >= SpwanDis)
                    {                        
                        soil = GameObject.Instantiate(NormalGm, this.transform.position, Quaternion.identity) as GameObject;
                        soil.name = Normal;
                        soil.transform.parent = this.SoilParent;
                        this.Xdis = soil.transform.position.x;
                    }
                }
                else
                {
                    if(CarController._instance.CarBody.velocity.x<=0.05f){
                        // An end piece is placed only if the tool is at or ahead of the last
                        // piece.
                        if (this.transform.position.x - Xdis >= 0)
                        {
                            soil = GameObject.Instantiate(EndGm, this.transform.position, Quaternion.identity) as GameObject;
                            soil.name = End;
                            soil.transform.parent = this.SoilParent;
                            Xdis = soil.transform.position.x;
                            ++i;
                        }
                    }
                    this.transform.GetComponent<SpriteRenderer>().enabled = false;
                    this.IsDrag = true;

                    if (this.LandPs.isPlaying)
                    {
                        this.LandPs.Stop();
                    }
                }
                #endregion
            }
            #endregion
            #region 其余情况执行具体操作(不通过farmingui直接增加种子)
            else if (CarController._instance.carstate == CarState.Idel && !this.IsDrag && this.transform.position.x > this.LeftSpwanSpoilXpos)
            {
                // Same rules as the drag branch, except that the end piece takes the tool's
                // rotation.
                if ((CarController._instance.CarBody.velocity.x) > 0.05f)
                {
                    if (this.transform.position.x - Xdis >= SpwanDis)
                    {                        
                        soil = GameObject.Instantiate(NormalGm, this.transform.position, Quaternion.identity) as GameObject;
                        soil.name = Normal;
                        soil.transform.parent = this.SoilParent;
                        this.Xdis = soil.transform.position.x;
                    }
                }
                else
                {
                    if(CarController._instance.CarBody.velocity.x<=0.05f){
                        if (this.transform.position.x - Xdis >= 0)
                        {
                            soil = GameObject.Instantiate(EndGm, this.transform.position, base.transform.rotation) as GameObject;
                            soil.name = End;
                            soil.transform.parent = this.SoilParent;
                            this.Xdis = soil.transform.position.x;
                            ++i;
                        }
                    }
                    this.transform.GetComponent<SpriteRenderer>().enabled = false;
                    this.IsDrag = true;

                    if (this.LandPs.isPlaying)
                    {
                        this.LandPs.Stop();
                    }
                }
            }
            #endregion
            #region 到达土地的左边界的处理办法
            else if (CarController._instance.carstate != CarState.DrafCar && this.transform.position.x > this.LeftSpwanSpoilXpos)
            {
                // Reached in any state other than DrafCar when the branches above do not match,
                // such as after IsDrag was set.
                if (this.IsDrag && soil!=null)
                {
                    soil.transform.parent = this.SoilParent;
                }
               
                if ((CarController._instance.CarBody.velocity.x) > 0.5f)
                {
                    //土地停止
                    //手动播种停止
                    if (this.transform.position.x > this.LeftSpwanSpoilXpos && this.LandPs.isStopped)
                    {
                        this.LandPs.Play();
                    }
                    // Driving forward past Xdis ends a drag: IsDrag and i are cleared and
                    // IsLandLeftBorder is set. The sprite shows again only once the tool is no
                    // more than 0.02 behind go.
                    if (this.transform.position.x - Xdis >= 0)
                    {
                        this.IsLandLeftBorder = true;
                        this.IsDrag = false;
                        i = 0;
                        if (this.transform.position.x - go.transform.position.x >= -0.02f)
                        {
                            this.transform.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }
                                            
                }
                else
                {
                    // Reversing faster than 0.5 adds a single end piece below the tool, guarded by
                    // i.
                    if ((CarController._instance.CarBody.velocity.x) < -0.5f)
                    {
                        //自动撒播种到头
                        if (i < 1)
                        {
                            go = GameObject.Instantiate(EndGm, this.transform.position-new Vector3(0,this.Ydis,0), this.transform.rotation) as GameObject;
                            go.name = End;
                            go.transform.parent = this.SoilParent;
                            ++i;
                        }
                        this.transform.GetComponent<SpriteRenderer>().enabled = false;
                    }
                    if (this.LandPs.isPlaying)
                    {
                        this.LandPs.Stop();
                    }
                }
                // Normal pieces resume Ydis below the tool every SpwanDis past go, but only while
                // not dragging.
                if (this.transform.position.x - go.transform.position.x >= SpwanDis && !this.IsDrag)
                {
                    if (LandPs.isStopped)
                    {
                        this.LandPs.Play();
                    }
                    go = GameObject.Instantiate(NormalGm, this.transform.position - new Vector3(0, this.Ydis, 0), Quaternion.identity) as GameObject;
                    go.name = Normal;
                    go.transform.parent = this.SoilParent;
                }
            }
            else
            {
                // Reached in DrafCar after a drag, or at or left of the field edge. A reverse
                // across the edge while AnRender is on places one end piece there.
                if (IsLandLeftBorder)
                {
                    if (this.transform.position.x <= this.LeftSpwanSpoilXpos  && this.AnRender.enabled)
                    {
                        if (CarController._instance.CarBody.velocity.x < 0)
                        {                                
                            go = GameObject.Instantiate(EndGm, this.transform.position, this.transform.rotation) as GameObject;                                 
                            go.name = End;
                            go.transform.parent = this.SoilParent;
                            IsLandLeftBorder = false;
                        }
                    }
                }
                if (this.LandPs.isPlaying)
                {
                    this.LandPs.Stop();
                }
                if ((CarController._instance.CarBody.velocity.x) < 0)
                {
                    this.AnRender.enabled = false;
                }
            }
            #endregion
            yield return new WaitForFixedUpdate();
        }
    }

    public GameObject LoadSource(string name)
    {
        return Resources.Load("Soil/" + name) as GameObject;
    }

    private IEnumerator DestoryGM(GameObject gm, float timer)
    {
        yield return new WaitForSeconds(timer);
        Destroy(gm);
    }

    /// <summary>
    /// Left of the field edge the normal limits are restored and the speed-up sound plays once per
    /// crossing; inside the field the seeding limits apply. Because SpwanSoil starts the flag at
    /// true, the sound first plays only after the tool has been inside and then gone back left.
    /// </summary>
    private void SpeedTranslate(ref bool AudioControl)
    {
        if (transform.position.x < this.LeftSpwanSpoilXpos)
        {
            this.NormalSpeedAndForce();
            if (!AudioControl)
            {
                App.MgrAudio.MultPlay("tractor_speed_up", 1f, 1f);
                AudioControl = true;
            }
        }
        else
        {
            AudioControl = false;
            this.GrowSeedSpeedAndForce();
        }
    }
    
    private void GrowSeedSpeedAndForce()
    {
        CarController._instance.MaxForce = 25;
        CarController._instance.MaxSpeed = 4;
    }

    /// <summary>
    /// Restores the limits from this object's MaxForce and MaxSpeed.
    /// </summary>
    private void NormalSpeedAndForce()
    {        
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }
}
