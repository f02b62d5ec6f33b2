/*
 * Drives the level camera and sets the level up around it. Awake reads this line's land state from
 * SceneData, shows the weather, spawns the car or plane for that state and widens the plane offset
 * on wide screens. The spawn callback runs Init, fades in and turns on following. Each LateUpdate
 * first eases the follow offset through CameraCloser, then places the camera at the target plus
 * that offset, clamped to leftPos and, in LimitHight mode, to Hight. LandState.txt stores one
 * state per line, and WriteLandState advances the current line's state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;

public class CamereaTest : MonoBehaviour {
    /// 每行的编号是1-4
    public int LineNUmber = 1;
    
    /// 摄像机的高度
    public float Hight = 15.2f;

    /// 摄像机的滑动速度
    public float Smooth = 2f;

    /// 飞机飞行下移距离
    public float UpDis = 1.5f;

    /// 飞机模式下摄像机滑动速度
    public float PlaneSmooth = 2f;

    public float MaxHight = 50f;

    /// <summary>
    /// Spawn point for the vehicle; a harvest level lowers it by 0.3 before the vehicle is created.
    /// </summary>
    public Transform StartTs;

    /// <summary>
    /// Supplies the plane camera's start (from) and end (to) positions.
    /// </summary>
    private TweenPosition _Tp;

    //单例 
    public static CamereaTest _instance;

    // 小车摄像机类型
    // 通常为正常显示，限高为高度限制
    public CamreaType cameraType;

    // 小车摄像机或者是飞机摄像机
    // 小车摄像机：在行驶中进行
    // 飞机摄像机：在飞机播种中进行
    public TargertType targettype;
    
    // 小车天气
    public WheaterType wheater;

    private string[] BackMusic = new string[] {
        "loop11_8bit-dino",
        "loop12_8bit-dino",
    };

     private  string[] SeedShowMusic=new string[] {
        "item_appear_1",
        "item_appear_2",
        "item_appear_3"
    };

    // 风
    public GameObject WindGm;
    // 太阳
    public GameObject SunGm;
    // 雨
    public GameObject RainGm;
    //雨滴
    public GameObject Rian;

    // 相对于初始化情况下，左方空地的距离
    public float leftPos;

    //任务目标，小车或者是飞机
    public Transform Targets;

    // 用于跟随目标的平滑过渡
    private float timer;

    /// <summary>
    /// Camera position minus target position. CameraCloser eases its z to zoom in or out, and the
    /// Loading mode pulls its x to 0.
    /// </summary>
    public Vector3 follow;

    /// <summary>
    /// While this list holds anything, an idle car does not zoom in and the camera eases back to z
    /// -10.
    /// </summary>
    public List<GameObject> DontMoveGameObject = new List<GameObject>();

    public GameObject PastVictoryGm;
    public GameObject SunCloud;
    public GameObject WindCloud;
    public GameObject RainCloud;

    /// <summary>
    /// Sideways shift subtracted from the plane target's x, so positive values move the camera left
    /// and negative values move it right. The modes drive it down to -UpDis, toward 2, up to 5 or
    /// toward 0.
    /// </summary>
    private float offset;

    public TweenAlpha TA;

    /// <summary>
    /// False until the vehicle exists and Init has run; LateUpdate does nothing before that.
    /// </summary>
    private bool m_isFollow;

    private AudioSource PlaneHightAudio;
    private AudioSource PlaneLowAudio;

    /// <summary>
    /// Record which engine loop was switched on last, so each loop is started or stopped once per
    /// change rather than every frame.
    /// </summary>
    private bool UpReduce;
    private bool UpAdd;
    private bool normal;
    private bool Isreduce;

    /// <summary>
    /// Order matters: the land state read first decides targettype and which vehicle InitCar
    /// spawns, and the harvest case moves StartTs before the spawn uses it.
    /// </summary>
    void Awake() {
        _instance = this;

        #region 判断此关卡有什么种子
        this.m_isFollow = false;
        this.GetLandStateByPrefab();
        this.WheaterSelect();
        this.InitCar();
        this.Screendistinguish();
        #endregion
    }
    
    void Init()
    {        
        this._Tp = this.GetComponent<TweenPosition>();
        if (targettype == TargertType.Plane) {
            this.transform.position=this._Tp.from;            
            this.Targets = GameObject.FindGameObjectWithTag("Plane").transform.FindChild("CameraTarget");
            // Both plane loops are created and stopped at once, so ControlPlaneCamera can Play and
            // Stop them later. They are only assigned in plane mode, and ControlPlaneCamera only
            // runs for the plane.
            this.PlaneHightAudio=App.MgrAudio.Play("airplane_highspeed_loop", true,1.0f,1);
            this.PlaneLowAudio=App.MgrAudio.Play("airplane_lowspeed_loop", true, 1, 1);
            this.PlaneHightAudio.Stop();
            this.PlaneLowAudio.Stop();
            // In plane mode follow is set when this coroutine ends, not here.
            this.StartCoroutine(this.ONTweenAlphaFinished());
        }
        // 声明角色模式下的数据
        else
        {
            this.Targets = GameObject.FindGameObjectWithTag("Car").transform.FindChild("CameraTarget");
            if (this.Targets != null)
            {
                // The camera is moved to the target's x first, so follow starts with x 0 and keeps
                // the starting height and depth.
                this.transform.position = new Vector3(this.Targets.position.x, this.transform.position.y, this.transform.position.z);
                this.follow = this.transform.position - this.Targets.position;
            }
            else
            {
                // Fallback offset used when the car has no CameraTarget child.
                this.follow = new Vector3(0, 0, -10);
            }
        }
        // Random.Range with int arguments excludes the upper bound, so any index of BackMusic can
        // be picked.
        App.MgrAudio.Play(this.BackMusic[Random.Range(0,this.BackMusic.Length)], true, 0.2f, 1f);
    }

    void LateUpdate() {
        if (!this.m_isFollow)
        {
            return;
        }
        // Runs before placement, so this frame's follow already has the new zoom.
        this.CameraCloser();
        switch (this.cameraType) {
            //正常摄像机
            //只是在启动的时候，本场景玩家尽可能多看见一些画面
            case CamreaType.normal:{
                    if (this.Targets != null)
                    {
                        switch (targettype) {
                            case TargertType.Car: {
                                    this.transform.position = this.Targets.position + follow;
                                    #region 防止在空地上多走
                                    // Example: leftPos 0 and a computed x of -1.5 put the camera
                                    // at x 0 and set the car's IsBeLeft, which is cleared once the
                                    // camera is back right of leftPos.
                                    if (transform.position.x < leftPos)
                                    {
                                        transform.position = new Vector3(leftPos, transform.position.y, transform.position.z);
                                        CarController._instance.IsBeLeft = true;
                                    }
                                    else
                                    {
                                        CarController._instance.IsBeLeft = false;
                                    }
                                    #endregion                                
                                }
                                break;
                            case TargertType.Plane: {                                    
                                    // In other plane states CameraCloser has already placed the
                                    // camera through ControlPlaneCamera, or left it where it was.
                                    if(ExPlaneParent._instance.planeState==ExPlaneState.PlaneIdel || ExPlaneParent._instance.planeState==ExPlaneState.Uping){
                                        this.transform.position = this.Targets.position + follow;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
            //限制高度摄像机
            //在飞机的场景中会用到
            case CamreaType.LimitHight:
                {
                    
                    // Requires Targets to be set. The left clamp here uses <=, so an x equal to
                    // leftPos also sets IsBeLeft.
                    this.transform.position = this.Targets.position + follow;
                    #region 防止在空地上多走
                    if (transform.position.x <= leftPos)
                    {
                        transform.position = new Vector3(leftPos, transform.position.y, transform.position.z);
                        CarController._instance.IsBeLeft = true;
                    }
                    else
                    {
                        CarController._instance.IsBeLeft = false;
                    }
                    #endregion
                    // Example: with Hight 15.2, a computed y of 16 becomes 15.2; lower values pass
                    // unchanged.
                    if (this.transform.position.y >= Hight)
                    {
                        this.transform.position = new Vector3(this.transform.position.x, Hight, this.transform.position.z);
                    }
                    

                }
                break;
            default:
                break;
        }
    }

    // 通过json从用户获取当前关卡情况
    private void GetLandState()
    {
        // Maps this line's stored state onto App.MgrData.landState; an unknown string leaves
        // landState as it was. Pesticide also switches the camera to plane mode.
        string State = ReadLandState();
        switch (State)
        {
            case "Waste":
                App.MgrData.landState = LandState.Waste;
                break;
            case "Already":
                App.MgrData.landState = LandState.Already;
                break;
            case "Pesticide":
                App.MgrData.landState = LandState.Pesticide;
                this.targettype = TargertType.Plane;
                this.LoadLand(PlayerPrefs.GetString("SeedLandName"));
                break;
            case "harvest":
                App.MgrData.landState = LandState.harvest;
                break;
            default:
                break;
        }
    }

    private  void GetLandStateByPrefab()
    {
        string s=string.Empty;
        // LineNUmber 1 to 4 picks a SceneData field; any other number leaves s empty, which falls
        // through to Waste below.
        if (this.LineNUmber==1)
        {
           s= this.GetComponent<SceneData>().Scene1LandState;
        }
        else if (this.LineNUmber == 2)
        {
            s = this.GetComponent<SceneData>().Scene2LandState;
        }
        else if (this.LineNUmber == 3)
        {
            s = this.GetComponent<SceneData>().Scene3LandState;
        }
        else if (this.LineNUmber == 4)
        {
            s = this.GetComponent<SceneData>().Scene4LandState;
        }

        switch (s)
        {
            case "Waste":
                App.MgrData.landState = LandState.Waste;
                break;
            case "Already":
                App.MgrData.landState = LandState.Already;
                break;
            case "Pesticide":
                App.MgrData.landState = LandState.Pesticide;
                targettype = TargertType.Plane;
                break;
            case "harvest":
                App.MgrData.landState = LandState.harvest;
                this.StartTs.position -= new Vector3(0,0.3f,0);  
                break;
            default:
                App.MgrData.landState = LandState.Waste;
                break;
        }

    }

    private void ReadTargetType()
    {
        // Only Pesticide means plane mode; every other state, unknown ones included, means car.
        string State = ReadLandState();
        switch (State)
        {
            case "Pesticide":
                this.targettype = TargertType.Plane;
                break;
            default:
                this.targettype = TargertType.Car;
                break;
        }
    }

    private string ReadLandState()
    {
        // 若没有关卡文件，设置初始值为Waste
        string s = "Waste";
        string Path = GetDifferentSystemFilePath() + "/LandState.txt";
        string[] lines;
        // LineNUmber counts from 1, so 3 reads lines[2], and 0 reads no line and returns Waste. A
        // number past the line count throws IndexOutOfRangeException, which is not caught; only a
        // missing file is handled.
        try
        {
            // 查看当前文件里面写有id的值
            lines = System.IO.File.ReadAllLines(Path);
            // 字符串发生改变
            if (LineNUmber != 0)
            {
                // 取第几个值
                s = lines[LineNUmber - 1];
            }
        }
        catch (FileNotFoundException)
        {
            //创建文件存储数据
            System.IO.File.AppendAllText(Path, "Waste" + System.Environment.NewLine + "Waste" + System.Environment.NewLine + "Waste" + System.Environment.NewLine + "Waste");
            // 查看当前文件里面写有id的值
            lines = System.IO.File.ReadAllLines(Path);
            // 字符串发生改变
            if (LineNUmber != 0)
            {
                // 取第几个值
                s = lines[LineNUmber - 1];
            }
        }

        return s;
    }

    // 推进 LandState.txt 文件中的状态信息
    public void WriteLandState()
    {
        // 查看当前文件里面写有id的值        
        string State = ReadLandState();
        switch (State)
        {
            case "Waste":
                Write("Already");
                break;
            case "Already":
                Write("Pesticide");
                break;
            case "Pesticide":
                Write("harvest");
                break;
            case "harvest":
                Write("Waste");
                break;
            default:
                Write("Waste");
                break;
        }
    }

    private void Write(string State)
    {
        // 查看当前文件里面写有id的值
        string Path = GetDifferentSystemFilePath() + "/LandState.txt";
        // Reads the whole file and writes it back with only the line for LineNUmber replaced;
        // LineNUmber 0 writes nothing.
        string[] lines = System.IO.File.ReadAllLines(Path);
        // 字符串发生改变
        if (LineNUmber != 0)
        {
            lines[LineNUmber - 1] = State;
            System.IO.File.WriteAllLines(Path, lines);
        }

    }

    /// <summary>
    /// Moves the follow z toward a target depth for each vehicle state. It is called from
    /// LateUpdate, so the step is Smooth*deltaTime per frame: 2 units a second with Smooth 2.
    /// </summary>
    public void CameraCloser()
    {
        if (this.Targets != null) {
            switch (this.targettype) {
                case TargertType.Car:
                    if (CarController._instance.carstate == CarState.Idel||CarController._instance.carstate==CarState.DrafCar)
                    {
                        // The car has to stay idle or in DrafCar for 1 s before the camera zooms
                        // in. Any other state resets the timer.
                        timer += Time.deltaTime;
                        // Example: 0.6 s idle followed by driving resets timer to 0, while a full
                        // second idle with an empty list starts the zoom to z -7. Under 1 s with
                        // an empty list, follow is left as it is.
                        if (timer >= 1f && DontMoveGameObject.Count <= 0)
                        {
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -7f), Smooth * Time.deltaTime);
                        }
                        else if(this.DontMoveGameObject.Count>0)
                        {
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -10f), Smooth * Time.deltaTime);
                            timer = 0;
                        }
                    }
                    else
                    {
                        timer = 0;
                        follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -10f), Smooth * Time.deltaTime);
                    }
                    break;
                case TargertType.Plane:
                    // Each plane state has its own depth: -10 idle, -12 rising or flying low, -14
                    // middle, -20 high.
                    switch (ExPlaneParent._instance.planeState)
                    {
                        case ExPlaneState.PlaneIdel:
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -10), Smooth * Time.deltaTime);
                            break;
                        case ExPlaneState.Uping:
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -12), Smooth * Time.deltaTime);
                            break;
                        case ExPlaneState.LowFly:
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -12), Smooth * Time.deltaTime);
                            break;
                        case ExPlaneState.MiddleFly:
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -14), Smooth * Time.deltaTime);
                            break;
                        case ExPlaneState.HighFly:
                            follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -20), Smooth * Time.deltaTime);
                            break;
                        case ExPlaneState.Landing:
                            // Landing and Stop force the matching planeCamrea mode before placing
                            // the camera; controller keeps whichever mode is already set.
                            ExPlaneParent._instance.planeCamrea = ExPlaneParent.ControlPlaneCameraState.Loading;
                            this.ControlPlaneCamera();
                            break;
                        case ExPlaneState.Stop:
                            ExPlaneParent._instance.planeCamrea = ExPlaneParent.ControlPlaneCameraState.Stop;
                            this.ControlPlaneCamera();
                            break;
                        case ExPlaneState.controller:
                            this.ControlPlaneCamera();
                            break;
                        default:
                            break;
                    }

                    break;
                default:
                    break;
            }
        }        
    }

    public void OnTweenFinished(){
        // Follow is taken from where the tween left the camera, so following starts without a
        // jump.
        follow = this.transform.position - this.Targets.position;
        ExPlaneParent._instance.planeState = ExPlaneState.PlaneIdel;
        // CenterPosx is the screen x of the camera position moved along z by the main camera's
        // negated z; with both at z -10, that is the point at z 0.
        ExPlaneParent._instance.CenterPosx = Camera.main.WorldToScreenPoint(this.transform.position - new Vector3(0, 0, Camera.main.transform.position.z)).x;
    }

    private  IEnumerator ONTweenAlphaFinished()
    {
        // After 2 s the alpha tween runs forward, then the camera jumps to the tween's end
        // position and the alpha tween runs back. Only after that are follow and the plane's idle
        // state set, as in OnTweenFinished.
        yield return new WaitForSeconds(2);
        this.TA.PlayForward();
        yield return new WaitForSeconds(this.TA.duration);
        this.transform.position = this._Tp.to;
        TA.PlayReverse();
        yield return new WaitForSeconds(this.TA.duration);
        follow = this.transform.position - this.Targets.position;
        ExPlaneParent._instance.planeState = ExPlaneState.PlaneIdel;
        ExPlaneParent._instance.CenterPosx = Camera.main.WorldToScreenPoint(this.transform.position - new Vector3(0, 0, Camera.main.transform.position.z)).x;
    }

    //销毁物体
    public void DestoryGm(GameObject go)
    {
        Destroy(go);
    }
    
    /// <summary>
    /// 获取不同系统文件路径
    /// </summary>
    /// <returns>对于不同系统的文件</returns>
    private string GetDifferentSystemFilePath()
    {
        string pathRoot = string.Empty;
        // Android, iOS and the macOS editor or player use persistentDataPath; every other platform
        // uses StreamingAssets under dataPath.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                pathRoot = Application.persistentDataPath;
                break;
            case RuntimePlatform.IPhonePlayer:
                pathRoot = Application.persistentDataPath;
                break;
            case RuntimePlatform.OSXEditor:
                pathRoot = Application.persistentDataPath;
                break;
            case RuntimePlatform.OSXPlayer:
                pathRoot = Application.persistentDataPath;
                break;
            default:
                pathRoot = Application.dataPath + "/StreamingAssets";
                break;
        }
        return pathRoot;
    }

    // 加载种子某个需要动态加载的土地
    private  void LoadLand(string LandName)
    {
        Resources.Load("SceneSeedLand/" + LandName);
    }

    //判断天气
    private void WheaterSelect()
    {
        // Each weather type spawns its cloud prefab and turns on only its own effect object; an
        // unlisted type changes nothing.
        this.wheater=App.MgrData.wheater;
        switch(this.wheater){
            case WheaterType.Sun:
                Instantiate(this.SunCloud);
                this.SunGm.SetActive(true);
                this.WindGm.SetActive(false);
                this.RainGm.SetActive(false);
                break;
            case WheaterType.Wind:
                Instantiate(this.WindCloud);
                this.WindGm.SetActive(true);
                this.RainGm.SetActive(false);
                this.SunGm.SetActive(false);
                break;
            case WheaterType.Rain:
                // The rain loop is passed to App.MgrTool.YieldMethod with 0.8 rather than played
                // here.
                App.MgrTool.YieldMethod(0.8f, (() => {
                    App.MgrAudio.Play("rain_loop", true, 1f, 1f);
                }));
                Instantiate(this.RainCloud);
                this.SunGm.SetActive(false);
                this.WindGm.SetActive(false);
                this.RainGm.SetActive(true);
                this.Rian.SetActive(true);
                break;
            default:
                break;
        }
    }

    private void InitCar()
    {
        // Waste, Already and harvest spawn a named car prefab; Pesticide spawns the plane named in
        // App.MgrData.
        switch (App.MgrData.landState)
        {
            case LandState.Waste:
                this.LoadExCar("RedCar");
                break;
            case LandState.Already:
                this.LoadExCar("YellowCar");
                break;
            case LandState.Pesticide:
                this.LoadPlane();
                break;
            case LandState.harvest:
                this.LoadExCar("BlueCar");
                break;
            default:
                break;
        }
    }

    private void LoadExCar(string CarName)
    {
        // Init runs in the creation callback because it looks the vehicle up by tag, so the
        // spawned object must already exist.
        App.MgrPrefab.Create(CarName, StartTs.position, (go) => { 
            this.Init();
            FadeScene.FadeIn();
            this.m_isFollow = true;
        }, PrefabFrom.Auto);
    }

    private void LoadPlane()
    {
        App.MgrPrefab.Create(App.MgrData.PlaneName, StartTs.position, (go) => {
            this.Init();
            FadeScene.FadeIn();
            this.m_isFollow = true;
        }, PrefabFrom.Auto);
    }


    /// <summary>
    /// Places the camera in plane modes at target plus follow, minus offset on x. Each mode moves
    /// offset at PlaneSmooth units per second and eases follow z at a fifth of Smooth, which is 0.4
    /// per second with Smooth 2.
    /// </summary>
    private void ControlPlaneCamera()
    {
        switch (ExPlaneParent._instance.planeCamrea){
            case ExPlaneParent.ControlPlaneCameraState.Uping:
                // IsReduce chooses the low or the high engine loop.
                this.Isreduce  = ExPlaneParent._instance.IsReduce;
                if (this.Isreduce)
                {
                    if (!this.UpReduce)
                    {
                        this.PlaneHightAudio.Stop();
                        this.PlaneLowAudio.Play();
                        this.UpReduce = true;
                        this.UpAdd = false;
                        this.normal = false;
                    }
                }
                else
                {
                    if (!this.UpAdd)
                    {
                        this.PlaneHightAudio.Play();
                        this.PlaneLowAudio.Stop();
                        this.UpReduce = false;
                        this.UpAdd = true;
                        this.normal = false;
                    }
                    
                }
                this.offset -= this.PlaneSmooth*Time.deltaTime;
                // Offset falls toward -UpDis and stops there: -1.5 by default or -3 on wide
                // screens, which puts the camera to the right of the plane.
                if (this.offset <= -this.UpDis)
                {
                    this.offset = -this.UpDis;
                }
                follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -12), Smooth * 0.2f * Time.deltaTime);
                this.transform.position = this.Targets.position + this.follow-new Vector3(this.offset,0,0);
                break;          
            case ExPlaneParent.ControlPlaneCameraState.Normal:
                if (!this.normal)
                {
                    this.PlaneHightAudio.Stop();
                    this.PlaneLowAudio.Play();
                    this.normal = true;
                    this.UpReduce = false;
                    this.UpAdd = false;

                }
                // Offset eases toward 2 and snaps to it within 0.05, so 1.97 becomes 2.
                if (this.offset > 2)
                {
                    offset -= this.PlaneSmooth * Time.deltaTime;
                }
                else if (this.offset < 2)
                {
                    this.offset += this.PlaneSmooth * Time.deltaTime;
                }
                if(Mathf.Abs(this.offset-2)<=0.05f){
                    this.offset = 2;
                }
                follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -10), Smooth * 0.2f * Time.deltaTime);
                this.transform.position = this.Targets.position + this.follow - new Vector3(this.offset, 0, 0);
                break;
            case ExPlaneParent.ControlPlaneCameraState.addSpeed:
                this.Isreduce  = ExPlaneParent._instance.IsReduce;
                if (this.Isreduce)
                {
                    if (!this.UpReduce)
                    {
                        this.PlaneHightAudio.Stop();
                        this.PlaneLowAudio.Play();
                        this.UpReduce = true;
                        this.UpAdd = false;
                        this.normal = false;
                    }
                }
                else
                {
                    if (!this.UpAdd)
                    {
                        this.PlaneHightAudio.Play();
                        this.PlaneLowAudio.Stop();
                        this.UpReduce = false;
                        this.UpAdd = true;
                        this.normal = false;
                    }
                }
                // Offset grows to at most 5; once there, a plane with positive AddSpeedForce moves
                // the mode to Uping.
                this.offset += this.PlaneSmooth * Time.deltaTime;
                if (this.offset >= 5)
                {
                    this.offset = 5f;
                    if (this.Targets.root.GetComponent<ExPlane>().AddSpeedForce > 0)
                    {
                        ExPlaneParent._instance.planeCamrea = ExPlaneParent.ControlPlaneCameraState.Uping;
                    }
                }
                follow = Vector3.MoveTowards(follow, new Vector3(follow.x, follow.y, -10), Smooth * 0.2f * Time.deltaTime);
                this.transform.position = this.Targets.position + this.follow - new Vector3(this.offset, 0, 0);
                break;
            case ExPlaneParent.ControlPlaneCameraState.Loading:
                this.PlaneHightAudio.Stop();
                this.PlaneLowAudio.Stop();
                if (this.offset >0)
                {
                    offset -= this.PlaneSmooth * Time.deltaTime;
                }
                else if (this.offset < 0)
                {
                    this.offset += this.PlaneSmooth * Time.deltaTime;
                }
                if (Mathf.Abs(this.offset)  <= 0.05f)
                {
                    this.offset = 0;
                }
                // Follow x is pulled to 0 while offset goes to 0, so the camera ends centred on
                // the target at depth -10.
                follow = Vector3.MoveTowards(follow, new Vector3(0, follow.y, -10), Smooth * 0.2f * Time.deltaTime);
                this.transform.position = this.Targets.position + this.follow - new Vector3(this.offset, 0, 0);
                break;
            case ExPlaneParent.ControlPlaneCameraState.Stop:
                // Stop leaves the camera where it is.
                break;
            default:
                break;
        }
    }

    private  void Screendistinguish()
    {
        // The float cast keeps the ratio fractional. 1920 by 1080 gives about 1.78, above 1.7, so
        // UpDis becomes 3; 16:10 gives 1.6 and keeps the set value.
        if ((float)Screen.width / Screen.height > 1.7f)
        {
            this.UpDis = 3f;
        }
    }

    public  void SeedShowAudio()
    {
        // The int Range picks any index of SeedShowMusic.
        App.MgrAudio.Play(SeedShowMusic[Random.Range(0, SeedShowMusic.Length)], false, 1f, 1f);
    }

}
