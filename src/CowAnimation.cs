/*
 * Drives a cow through a timed cycle of lying down, sleeping, standing, walking and eating, and
 * walks it into and out of a room area when clicked. Each fixed step calls AnimalActive from the
 * base class; the overridden state methods set Animator bools, advance timers and change state by
 * assigning AmState. The idle-cycle methods first check IsCall, IsGotoRoom and IsBackRoom, so a
 * pending call or room move takes over. The static CwAmList, shared by all cows, holds the cow
 * sent into the room; a later click or the Back coroutine sends it back, and StateNum picks the
 * state it resumes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奶牛动画管理类
/// </summary>
public class CowAnimation : AnimalAnimationParent
{

    /// <summary>
    /// 玻璃体数组
    /// </summary>
    public SpriteRenderer[] GlassRenders;

    #region 私有变量
    /// <summary>
    /// 叫声动画计时器
    /// </summary>
    private float CallTimer;

    /// <summary>
    /// 走入玻璃体内计时器
    /// </summary>
    private float GotoRoomTimer;

    /// <summary>
    /// 回退计时器
    /// </summary>
    private float BackRoomTimer;

    #endregion

    #region 资源图
    /// <summary>
    /// 半杯水资源图
    /// </summary>
    public Sprite HalfGalss;
    /// <summary>
    /// 满杯水资源图
    /// </summary>
    public Sprite FullGlass;
    #endregion

    #region 状态判断标识
    /// <summary>
    /// Guards the one-shot Down trigger in DownFoot so it fires once per lie-down; exits from
    /// DownFoot and CowBack clear it so the next lie-down fires it again.
    /// </summary>
    private bool IsDown;

    /// <summary>
    /// Set by OnBecameVisible and cleared when the call animation finishes; while set, and no room
    /// move is pending, the idle states play the call instead of their own cycle.
    /// </summary>
    private bool IsCall;


    /// <summary>
    /// 进入灵境的位置
    /// </summary>
    public Transform Room;

    /// <summary>
    /// 出房间的位置
    /// </summary>
    public Transform RoomFinally;

    /// <summary>
    /// 初始位置
    /// </summary>
    private Vector3 StartPos;

    /// <summary>
    /// Current target of GotoRoom, recomputed each step: Room while the cow is right of it,
    /// otherwise RoomFinally, where the walk ends.
    /// </summary>
    public Vector3 GotempTs;

    /// <summary>
    /// Current target of BackToPos: Room while the cow is left of it, otherwise StartPos, where the
    /// return ends.
    /// </summary>
    public Vector3 BacktempTs;

    /// <summary>
    /// 进玻璃体的标识
    /// </summary>
    public bool IsGotoRoom;

    /// <summary>
    /// 退出玻璃体的标识
    /// </summary>
    public bool IsBackRoom;

    #endregion

    /// <summary>
    /// 排序图层
    /// </summary>
    private int RenderNumber;

    /// <summary>
    /// 缩放调用
    /// </summary>
    private TweenScale Ts;

    /// <summary>
    /// Camera helper found in Start; its DontMoveGameObject list holds this cow only while it is on
    /// screen.
    /// </summary>
    CamereaTest CmTs;
    #region 私有数据
    /// <summary>
    /// 走路标识
    /// </summary>
    int StateNum = 1;
    /// <summary>
    /// 动画距离
    /// </summary>
    public float AnimationDis = 0.02f;
    /// <summary>
    /// Radius for GlassBeHalf, wider than the AnimationDis that NearGlass uses to start eating.
    /// </summary>
    public float distance = 0.1f;

    /// <summary>
    /// 方向
    /// </summary>
    Vector3 dir = -Vector3.right;

    /// <summary>
    /// 右侧点击放大值
    /// </summary>
    public Vector2 RightBigScal = new Vector2(1.2f, 1.2f);

    /// <summary>
    /// 左侧点击放大值
    /// </summary>
    public Vector2 LeftBigScal = new Vector2(-1.2f, 1.2f);


    /// <summary>
    /// 牛叫的声音
    /// </summary>
    string[] CowClickAudio = { "cow_moo_1", "cow_moo_2", "cow_moo_3" };



    #endregion
    public static bool IsInHouse = false;
    /// <summary>
    /// 进入灵境的牛列表
    /// </summary>
    public static List<CowAnimation> CwAmList = new List<CowAnimation>();
    /// <summary>
    ///  初始化
    /// </summary>
    void Start()
    {
        // The tween is reused for every click; ClickEvent only changes its from and to values.
        Ts = GetComponent<TweenScale>();
        Ts.duration = 0.2f;
        GotempTs = Room.position;
        BacktempTs = Room.position;
        // StartPos is where BackToPos ends, and RenderNumber is the sorting order put back when a
        // room walk or return finishes.
        StartPos = transform.position;
        RenderNumber = GetComponent<SpriteRenderer>().sortingOrder;
        base.Start();
        //初始化状态
        StartState();
        IsInHouse = false;
        CmTs = FindObjectOfType<CamereaTest>();
    }

    /// <summary>
    /// 动画刷新
    /// </summary>
    void FixedUpdate()
    {
        // The state timers add Time.fixedDeltaTime, so their seconds hold only because they run
        // from this fixed-step callback.
        AnimalActive();
    }

    /// <summary>
    /// 睡觉
    /// </summary>
    protected override void DownFoot()
    {
        // Called while the cow lies down; a call, a room move or the idle lie-down is handled, in
        // that order of priority.
        if (!IsDown)
        {
            _am.SetTrigger("Down");
            IsDown = true;
        }
        if (IsCall && !IsGotoRoom && !IsBackRoom)
        {
            //播放叫的动画
            _am.SetBool("Down", false);
            _am.SetBool("Up", true);
            CallTimer += Time.fixedDeltaTime;
            // Call from lying: the Up animation plays for the first 2.1 s, the call runs until 3.7
            // s, then the cow walks for a whole 1 to 5 s.
            if (CallTimer >= 2.1f)
            {
                _am.SetBool("Up", false);
                if (CallTimer >= 3.7f)
                {
                    _am.SetBool("Call", false);
                    IsCall = false;
                    CallTimer = 0;
                    StateDuration = Random.Range(1, 6);
                    IsDown = false;
                    AmState = AnimalState.Walk;
                }
            }
        }
        else if (IsGotoRoom)
        {
            //播放进醒境动画
            StopCoroutine("Back");

            _am.SetBool("Down", false);
            // StateNum 0 records that the cow left from lying, so BackToPos later resumes DownFoot
            // instead of Walk.
            StateNum = 0;
            _am.SetBool("Walk", false);
            _am.SetBool("GotoRoom", true);
            _am.SetBool("Up", false);
            _am.SetBool("BackRoom", false);
            GotoRoomTimer += Time.fixedDeltaTime;
            // After 2.1 s of the GotoRoom animation the cow starts walking towards Room in
            // GotoRoom.
            if (GotoRoomTimer >= 2.1f)
            {
                IsDown = false;
                GotoRoomTimer = 0;
                _am.SetBool("GotoRoom", false);
                AmState = AnimalState.GotoRoom;
            }
        }
        else if (IsBackRoom)
        {
            //播放退出醒境动画
            StopCoroutine("Back");

            _am.SetBool("Down", false);
            _am.SetBool("Walk", false);
            _am.SetBool("BackRoom", true);
            _am.SetBool("GotoRoom", false);
            _am.SetBool("Up", false);
            BackRoomTimer += Time.fixedDeltaTime;
            // After 2.1 s of the BackRoom animation the cow starts its walk home in BackToPos.
            if (BackRoomTimer >= 2.1f)
            {
                IsDown = false;
                GotoRoomTimer = 0;
                _am.SetBool("BackRoom", false);
                AmState = AnimalState.BackToPos;
            }
        }
        else
        {
            //进入睡醒状态
            timer += Time.fixedDeltaTime;
            // A fixed 2.1 s lie-down, then sleep for the StateDuration drawn here (2 to 4 s).
            if (timer >= 2.1f)
            {
                _am.SetBool("Down", false);
                IsDown = false;
                StateDuration = Random.Range(2, 5);
                timer = 0;
                AmState = AnimalState.Sleep;
            }
        }
    }
    /// <summary>
    /// 睡眠状态
    /// </summary>
    protected override void Sleep()
    {
        // The Sleep bools are set on each step; the branches below clear them again when a call or
        // room move interrupts.
        _am.SetBool("Sleep", true);
        _am.SetBool("Walk", false);
        _am.SetBool("Eat", false);
        if (IsCall && !IsGotoRoom && !IsBackRoom)
        {
            //播放叫的动画
            _am.SetBool("Sleep", false);
            _am.SetBool("Up", true);
            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 2.1f)
            {
                _am.SetBool("Up", false);
                if (CallTimer >= 3.7f)
                {
                    _am.SetBool("Call", false);
                    IsCall = false;
                    IsDown = false;
                    CallTimer = 0;
                    StateDuration = Random.Range(1, 6);
                    AmState = AnimalState.Walk;
                }
            }
        }
        else if (IsGotoRoom)
        {
            //播放进醒境动画
            StopCoroutine("Back");
            IsDown = false;
            _am.SetBool("Sleep", false);
            // As in DownFoot, a cow taken from sleep is marked as lying, so it lies down again
            // after its return.
            StateNum = 0;
            _am.SetBool("Up", true);

            // Up plays for 2.1 s of GotoRoomTimer before the walk to the room starts.
            GotoRoomTimer += Time.fixedDeltaTime;
            if (GotoRoomTimer >= 2.1f)
            {
                GotoRoomTimer = 0;
                _am.SetBool("GotoRoom", false);
                _am.SetBool("Up", false);
                AmState = AnimalState.GotoRoom;
            }
        }
        else if (IsBackRoom)
        {
            //退出醒境动画
            StopCoroutine("Back");
            _am.SetBool("Sleep", false);
            _am.SetBool("Up", true);
            BackRoomTimer += Time.fixedDeltaTime;
            if (BackRoomTimer >= 2.1f)
            {
                GotoRoomTimer = 0;
                _am.SetBool("Up", false);
                _am.SetBool("BackRoom", false);
                AmState = AnimalState.BackToPos;
            }
        }
        else
        {
            //进入睡觉状态
            timer += Time.fixedDeltaTime;
            // Example: with StateDuration 3 the cow sleeps 3 s, then draws a whole 4 to 9 s and
            // stands up.
            if (timer >= StateDuration)
            {
                _am.SetBool("Sleep", false);
                StateDuration = Random.Range(4, 10);
                timer = 0;
                AmState = AnimalState.UpFoot;
            }
        }
    }
    /// <summary>
    /// 走路状态
    /// </summary>
    protected override void Walk()
    {


        _am.SetBool("Walk", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Up", false);
        _am.SetBool("Eat", false);
        if (IsCall && !IsGotoRoom && !IsBackRoom)
        {

            CallTimer += Time.fixedDeltaTime;
            // During a call the cow stands still for 1.6 s, because movement happens only in the
            // last branch; walking then resumes.
            if (CallTimer >= 1.6f)
            {
                _am.SetBool("Call", false);
                IsCall = false;
                CallTimer = 0;
            }
        }
        else if (IsGotoRoom)
        {
            //播放进醒境动画
            StopCoroutine("Back");
            // StateNum 1 records a walking cow, so BackToPos resumes Walk after the return.
            StateNum = 1;
            timer = 0f;
            _am.SetBool("GotoRoom", false);
            AmState = AnimalState.GotoRoom;
        }
        else if (IsBackRoom)
        {
            //退出醒境动画
            timer = 0;
            _am.SetBool("BackRoom", false);
            AmState = AnimalState.BackToPos;
        }
        else
        {
            timer += Time.fixedDeltaTime;
            // The walk time is a minimum; the cow only stops to eat when NearGlass finds a glass
            // in front of it, so it may keep walking long after the timer runs out.
            if (timer >= StateDuration)
            {
                if (NearGlass())
                {
                    timer = 0f;
                    StateDuration = Random.Range(4, 9);
                    AmState = AnimalState.Eat;
                }
            }

            //左右边界值

            if (transform.localPosition.x <= LeftLimit)
            {

                // Reaching LeftLimit or RightLimit in local x turns the cow around; between them
                // it keeps its direction.
                dir = Vector3.right;
            }
            else if (transform.localPosition.x >= RightLimit)
            {

                dir = -Vector3.right;
            }

            // The sprite faces left at scale x 1, so it is mirrored to x -1 while walking right;
            // NearGlass compares this value with each glass.
            if (dir == Vector3.right)
                transform.localScale = new Vector3(-1, 1, 0);
            else
                transform.localScale = Vector3.one;
            transform.Translate(dir * Smooth * Time.deltaTime);

        }

    }
    /// <summary>
    /// 进食状态
    /// </summary>
    protected override void Eat()
    {
        // Eating ends after StateDuration, 4 to 8 s when entered from Walk, with an even chance of
        // lying down or walking.
        _am.SetBool("Eat", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Walk", false);
        _am.SetBool("Up", false);
        if (IsCall && !IsGotoRoom && !IsBackRoom)
        {
            //播放叫的动画
            CallTimer += Time.fixedDeltaTime;
            // A call while eating lasts 1.6 s and then moves the cow to Walk for 1 to 5 s.
            if (CallTimer >= 1.6f)
            {
                _am.SetBool("Call", false);
                _am.SetBool("Eat", false);
                IsCall = false;
                CallTimer = 0;
                StateDuration = Random.Range(1, 6);
                AmState = AnimalState.Walk;
            }
        }
        else if (IsGotoRoom)
        {
            //播放进醒境动画
            StopCoroutine("Back");
            StateNum = 1;
            timer = 0f;
            _am.SetBool("GotoRoom", false);
            AmState = AnimalState.GotoRoom;
        }
        else if (IsBackRoom)
        {
            //退出醒境动画
            _am.SetBool("BackRoom", false);
            timer = 0;
            AmState = AnimalState.BackToPos;
        }
        else
        {
            timer += Time.fixedDeltaTime;
            if (timer >= StateDuration)
            {
                //进入睡觉或者行走状态
                timer = 0;
                int a = Random.Range(0, 2);
                if (a == 0)
                {
                    StateDuration = Random.Range(5, 12);
                    AmState = AnimalState.DownFoot;
                }
                else
                {
                    StateDuration = Random.Range(1, 6);
                    AmState = AnimalState.Walk;
                }

            }
        }

    }
    /// <summary>
    /// 站起
    /// </summary>
    protected override void UpFoot()
    {
        // Standing up lasts 2.1 s; a call during it ends at the same 2.1 s and goes straight to
        // Walk without drawing a new walk time.
        _am.SetBool("Up", true);
        if (IsCall && !IsGotoRoom && !IsBackRoom)
        {
            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 2.1f)
            {
                _am.SetBool("Up", false);
                _am.SetBool("Call", false);
                IsCall = false;
                CallTimer = 0;
                AmState = AnimalState.Walk;
            }
        }
        else if (IsGotoRoom)
        {
            //播放进醒境动画
            StopCoroutine("Back");
            StateNum = 1;
            _am.SetBool("GotoRoom", false);
            _am.SetBool("Up", false);
            AmState = AnimalState.GotoRoom;
        }
        else if (IsBackRoom)
        {
            //退出醒境动画
            timer = 0;
            _am.SetBool("BackRoom", false);
            _am.SetBool("Up", false);
            AmState = AnimalState.BackToPos;
        }
        else
        {
            timer += Time.fixedDeltaTime;
            // 2.1 s stand-up; StateDuration keeps the value drawn in Sleep for the next walk.
            if (timer >= 2.1f)
            {
                _am.SetBool("Up", false);
                timer = 0f;
                AmState = AnimalState.Walk;
            }
        }
    }

    #region 玻璃杯状态
    /// <summary>
    /// 玻璃杯半杯状态
    /// </summary>
    public void GlassBeHalf()
    {

        // Shows the half-full sprite on each glass within distance of the cow, measured in 2D so z
        // is ignored.
        for (int i =0; i< GlassRenders.Length; i++)
        {
            float distance = Vector2.Distance(transform.position, GlassRenders[i].transform.position);

            if (distance < this.distance)
            {
                GlassRenders[i].sprite = HalfGalss;
            }
        }
    }

    /// <summary>
    /// 玻璃杯满杯状态
    /// </summary>
    public void GlassFull()
    {
        for (int i = 0; i < GlassRenders.Length; i++)
        {
            GlassRenders[i].sprite = FullGlass;
        }
    }

    #endregion

    /// <summary>
    /// 进入醒境
    /// </summary>
    protected override void GotoRoom()
    {
        // Walks the cow to the room in two legs: to Room while it is right of Room, then to
        // RoomFinally, where the walk ends.
        IsCall = false;
        _am.SetBool("Walk", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Eat", false);
        _am.SetBool("Call", false);
        if (transform.position.x > Room.position.x)
        {
            GotempTs = Room.position;
        }
        else
        {
            GotempTs = RoomFinally.position;
        }

        // dir holds the full offset here, so it is normalized for the move and cut back to a unit
        // x direction on arrival for Walk.
        dir = GotempTs - transform.position;

        if (dir.x >= 0)
        {

            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = Vector3.one;
        }
        transform.Translate(dir.normalized * Smooth * Time.deltaTime);
        float distance = Vector3.Distance(GotempTs, transform.position);
        // Arrival means within 0.05 units; at Room the target switches to RoomFinally, and at
        // RoomFinally the room walk is finished.
        if (distance <= 0.05f)
        {
            if (GotempTs != Room.position)
            {
                IsGotoRoom = false;
                // Starts the timed return: Back calls CowBack after 6 to 8 s, which marks this cow
                // for BackToPos if it is still listed.
                StartCoroutine("Back");
                GotempTs = Room.position;
                dir = dir.x >= 0 ? Vector3.right : -Vector3.right;
                GetComponent<SpriteRenderer>().sortingOrder = RenderNumber;
                //这里可更改奶牛到达区域入口后的动画
                AmState = AnimalState.DownFoot;
            }
            else
            {
                GotempTs = RoomFinally.position;
            }
        }
        else if (IsBackRoom)
        {
            //退出醒境动画
            StopCoroutine("Back");
            // A recall during the walk in switches straight to BackToPos with the waypoint reset
            // to Room.
            IsGotoRoom = false;
            GotempTs = Room.position;
            AmState = AnimalState.BackToPos;
        }
    }

    /// <summary>
    /// 进入灵境后退出并返回原位置
    /// </summary>
    protected override void BackToPos()
    {
        // Walks the cow home in two legs: to Room while the cow is left of Room, then to StartPos,
        // where the idle cycle restarts.
        IsCall = false;
        _am.SetBool("Walk", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Call", false);
        _am.SetBool("Eat", false);
        if (Room.position.x > transform.position.x)
        {
            BacktempTs = Room.position;
        }
        else
        {
            BacktempTs = StartPos;
        }
        dir = BacktempTs - transform.position;
        // dlocal keeps the unit direction of travel; it replaces the full offset in dir once the
        // cow is home, so Walk moves at normal speed.
        Vector3 dlocal = Vector3.right;
        if (dir.x >= 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
            dlocal = Vector3.right;
        }
        else
        {
            transform.localScale = Vector3.one;
            dlocal = -Vector3.right;
        }
        transform.Translate(dir.normalized * Smooth * Time.deltaTime);
        float distance = Vector3.Distance(BacktempTs, transform.position);
        if (distance <= 0.05f)
        {
            if (BacktempTs != Room.position)
            {
                GetComponent<SpriteRenderer>().sortingOrder = RenderNumber;
                IsBackRoom = false;
                timer = 0;
                StateDuration = Random.Range(1, 6);
                dir = dlocal;
                BacktempTs = Room.position;
                //状态恢复前置判定
                GetComponent<SpriteRenderer>().sortingOrder = RenderNumber;
                // Example: a cow clicked while walking, eating or standing has StateNum 1 and
                // walks on; one clicked while lying or sleeping has 0 and lies down again.
                if (StateNum == 1)
                {
                    AmState = AnimalState.Walk;
                }
                else
                {
                    AmState = AnimalState.DownFoot;
                }
            }
        }
        else if (IsGotoRoom)
        {
            //进入醒境动画
            IsDown = false;
            // Clicked again on the way home: the return is dropped and the cow heads back into the
            // room.
            IsBackRoom = false;
            BacktempTs = Room.position;
            AmState = AnimalState.GotoRoom;
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    void OnClick()
    {
        // The tween, moo and BeHappy run on every click; the code below then decides between
        // sending this cow in or back.
        ClickEvent();
        // Set before CowBack, so this cow is marked and then sent back by it too if it is still in
        // the list from an earlier click.
        IsGotoRoom = true;
        CowBack();
        // IsGotoRoom is still true only if CowBack did not list this cow, so the list ends with at
        // most this one cow, and a second click leaves it empty.
        if (IsGotoRoom)
        {
            CwAmList.Add(this);
        }
        
        // Both room timers restart, so the 2.1 s in or out animation is timed from this click.
        BackRoomTimer = 0;
        GotoRoomTimer = 0;
        DriverAnimation._instance.BeHappy();
    }

    /// <summary>
    /// 上一只牛回去
    /// </summary>
    void CowBack()
    {

        // Marks every listed cow to walk back and empties the shared list; each listed cow's
        // current state picks up IsBackRoom on its next update.
        if (CwAmList.Count > 0)
        {
            for (int i = 0; i < CwAmList.Count; i++)
            {
                CwAmList[i].IsGotoRoom = false;
                CwAmList[i].IsBackRoom = true;
                CwAmList[i].IsDown = false;
            }
            CwAmList.Clear();
        }
        // The calling cow's IsDown is cleared too, so a lie-down it enters later fires the Down
        // trigger again.
        IsDown = false;
    }
    /// <summary>
    /// 牛返回
    /// </summary>
    /// <returns></returns>
    IEnumerator Back()
    {
        // Integer Range(6, 9) gives 6, 7 or 8 s; the state methods can cancel this with
        // StopCoroutine("Back") because it is started by name.
        float t = Random.Range(6, 9);
        yield return new WaitForSeconds(t);
        CowBack();
        
    }

    /// <summary>
    /// 动画距离比较
    /// </summary>
    /// <returns></returns>
    bool NearGlass()
    {
        // True when a glass lies within AnimationDis and has the same localScale.x as the cow; for
        // example, a cow walking right at x -1 ignores glasses at x 1.
        for (int i = 0; i < GlassRenders.Length; i++)
        {
            float distance = Vector2.Distance(transform.position, GlassRenders[i].transform.position);

            if (distance < AnimationDis)
            {
                if (GlassRenders[i].transform.localScale.x == transform.localScale.x)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 开始时状态数据
    /// </summary>
    void StartState()
    {
        // Picks the first state with equal chance: DownFoot with 4 to 9 s or Walk with 1 to 5 s.
        timer = 0;
        int a = Random.Range(0, 2);
        if (a == 0)
        {
            AmState = AnimalState.DownFoot;
            StateDuration = Random.Range(4, 10);
        }
        else
        {
            AmState = AnimalState.Walk;
            StateDuration = Random.Range(1, 6);
        }
    }

    /// <summary>
    /// Each time the cow comes into view it registers with the camera helper once and starts a
    /// fresh call unless one is already playing.
    /// </summary>
    void OnBecameVisible()
    {
        if (!CmTs.DontMoveGameObject.Contains(gameObject))
        {
            CmTs.DontMoveGameObject.Add(gameObject);
        }

        if (!IsCall)
        {
            CallTimer = 0f;
            _am.SetBool("Call", true);
            IsCall = true;
        }


    }

    void OnBecameInvisible()
    {

        if (CmTs.DontMoveGameObject.Contains(gameObject))
        {
            CmTs.DontMoveGameObject.Remove(gameObject);
        }
    }

    /// <summary>
    /// 点击牛时产生缩放机制以及刷新时间
    /// </summary>
    void ClickEvent()
    {

        // The tween starts from the current facing, so a mirrored cow swells to -1.2 and keeps
        // facing the same way.
        if (transform.localScale.x >= 0)
        {
            Ts.ResetToBeginning();
            Ts.from = new Vector2(1, 1);
            Ts.to = RightBigScal;
            Ts.PlayForward();
        }
        else
        {
            Ts.ResetToBeginning();
            Ts.from = new Vector2(-1, 1);
            Ts.to = LeftBigScal;
            Ts.PlayForward();
        }
        // The int range excludes its top, so any of the moo clips can be picked.
        App.MgrAudio.Play(CowClickAudio[Random.Range(0, CowClickAudio.Length)], false, 1f, 1f);
        
        DriverAnimation._instance.BeHappy();
    }

    /// <summary>
    /// 奶牛发声
    /// </summary>
    public void CowCAllAudio()
    {
        App.MgrAudio.MultPlay(CowClickAudio[Random.Range(0, CowClickAudio.Length)], 1, 1);

    }
}
