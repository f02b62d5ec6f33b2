/*
 * Drives a deer between walking and eating, and can make it jump away when it comes into view.
 * Each fixed step calls AnimalActive from the base class, and Walk, Eat and Jump change state by
 * assigning AmState. Jump has two modes chosen by Isgo: before the deer has jumped out of view it
 * bounces between MaxLeftBorder and MaxRightBorder; afterwards a click gives a 0.8 s jump. IsBack
 * re-arms the run-away jump once the deer walks within its limits again, and the methods one
 * through six set the jump speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// 小鹿动画管理类
/// </summary>
public class DeerSmartAnimation : AnimalAnimationParent
{

    /// <summary>
    /// 灰鹿剪辑
    /// </summary>
    public AnimationClip Clip;

    /// <summary>
    /// 是否为灰鹿
    /// </summary>
    public bool IsGrayDeer = false;

    /// <summary>
    /// 半杯水资源图
    /// </summary>
    public Sprite HalfGalss;
    /// <summary>
    /// 满杯水资源图
    /// </summary>
    public Sprite FullGlass;
    /// <summary>
    /// 玻璃体数组
    /// </summary>
    public SpriteRenderer[] GlassRenders;

    #region 私有数据
    /// <summary>
    /// 走的标识
    /// </summary>
    bool Isgo = false;

    int times;
    /// <summary>
    /// 动画距离
    /// </summary>
    public float AnimationDis = 0.02f;
    /// <summary>
    /// Radius for GlassBeHalf; AnimationDis is the tighter radius NearGlass uses to start eating.
    /// </summary>
    public float distance = 0.1f;
    /// <summary>
    /// 方向
    /// </summary>
    Vector3 dir = -Vector3.right;
    /// <summary>
    /// 跳入位置标识
    /// </summary>
    bool IsBack = true;
    /// <summary>
    /// 跳的速度
    /// </summary>
    private int JumpSmooth = 10;
    /// <summary>
    /// 左边界值
    /// </summary>
    public float MaxLeftBorder;
    /// <summary>
    /// 右边界值
    /// </summary>
    public float MaxRightBorder;
    /// <summary>
    /// 右侧点击放大值
    /// </summary>
    Vector2 RightBigScal = new Vector2(1.3f, 1.3f);
    /// <summary>
    /// 左侧点击放大值
    /// </summary>
    Vector2 LeftBigScal = new Vector2(-1.3f, 1.3f);
    #endregion

    /// <summary>
    /// 缩放Tweens
    /// </summary>
    TweenScale Ts;
    /// <summary>
    /// 摄像头
    /// </summary>
    CamereaTest _cameraT;


    // Use this for initialization
    void Start()
    {

        base.Start();
        _cameraT = FindObjectOfType<CamereaTest>();
        // Range(1, 5) on ints makes the first walk a whole 1 to 4 s.
        StateDuration = Random.Range(1, 5);
        timer = 0;
        if (IsGrayDeer)
        {
            // For a gray deer, Clip replaces the DeerEatAnimation clip through an override
            // controller that wraps the existing controller, so the same states play the other
            // clip.
            AnimatorOverrideController aniovc = new AnimatorOverrideController();
            aniovc.runtimeAnimatorController = _am.runtimeAnimatorController;
            aniovc["DeerEatAnimation"] = Clip;
            _am.runtimeAnimatorController = aniovc;
        }

        Ts = GetComponent<TweenScale>();
        Ts.duration = 0.2f;
    }

    /// <summary>
    /// 动画刷新
    /// </summary>
    void FixedUpdate()
    {
        AnimalActive();
    }
    #region 玻璃杯状态
    /// <summary>
    /// 玻璃杯半杯状态
    /// </summary>
    public void GlassBeHalf()
    {

        for (int i = 0; i < GlassRenders.Length; i++)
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
    /// 动画距离比较
    /// </summary>
    /// <returns></returns>
    bool NearGlass()
    {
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
    /// 走路
    /// </summary>
    protected override void Walk()
    {
        _am.SetBool("Walk", true);
        _am.SetBool("Eat", false);
        _am.SetBool("Jump", false);
        timer += Time.fixedDeltaTime;
        // Walking time is a minimum: eating begins only once NearGlass finds a glass facing the
        // same way, then lasts 3 to 7 s.
        if (timer >= StateDuration)
        {
            if (NearGlass())
            {
                timer = 0;
                _am.SetBool("Walk", false);
                StateDuration = Random.Range(3, 8);
                AmState = AnimalState.Eat;
            }

        }
        if (transform.localPosition.x <= LeftLimit)
        {
            transform.localScale = new Vector3(-1, 1, 0);
            dir = Vector3.right;
        }
        else if (transform.localPosition.x >= RightLimit)
        {
            transform.localScale = Vector3.one;
            dir = -Vector3.right;
        }
        else
        {
            // Any step between the limits re-arms IsBack, letting the next OnBecameVisible start a
            // run-away jump.
            IsBack = true;
        }
        transform.Translate(dir * Smooth * Time.deltaTime);
    }

    /// <summary>
    /// 进食
    /// </summary>
    protected override void Eat()
    {
        _am.SetBool("Walk", false);
        _am.SetBool("Eat", true);
        _am.SetBool("Jump", false);
        timer += Time.fixedDeltaTime;

        if (timer >= StateDuration)
        {
            timer = 0;
            _am.SetBool("Eat", false);
            // Eating ends with a random facing and a fresh 1 to 4 s walk.
            int i = Random.Range(0, 2);
            if (i > 0)
            {
                transform.localScale = new Vector3(-1, 1, 0);
                dir = Vector2.right;
            }
            else
            {
                transform.localScale = Vector3.one;
                dir = -Vector2.right;
            }
            StateDuration = Random.Range(1, 5);
            AmState = AnimalState.Walk;
        }
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    protected override void Jump()
    {
        _am.SetBool("Walk", false);
        _am.SetBool("Eat", false);
        _am.SetBool("Jump", true);
        // Run-away mode: timer wraps every 0.8 s and the deer turns at MaxLeftBorder or
        // MaxRightBorder, until leaving the view ends it through DeerJumpTimer.
        if (!Isgo)
        {
            if (JumpSpeedChange() >= 0.8f)
            {
                timer = 0;
            }


            if (transform.localPosition.x <= MaxLeftBorder || transform.localPosition.x >= MaxRightBorder)
            {

                dir = -dir;
                if (dir == Vector3.right)
                    transform.localScale = new Vector3(-1, 1, 1);
                else
                    transform.localScale = Vector3.one;
            }

            // Jumps move JumpSmooth units per second of fixed time; one through six change that
            // speed.
            transform.Translate(dir * JumpSmooth * Time.fixedDeltaTime);
        }
        else
        {
            // Ends after StateDuration, which OnClick sets to 0.8 s.
            if (JumpSpeedChange() >= StateDuration)
            {
                timer = 0;
                _am.SetBool("Jump", false);
                AmState = AnimalState.Walk;
            }
            transform.Translate(dir * JumpSmooth * Time.fixedDeltaTime);
        }
    }

    void OnBecameVisible()
    {
        if (!_cameraT.DontMoveGameObject.Contains(gameObject))
        {
            _cameraT.DontMoveGameObject.Add(gameObject);
        }
        // The delayed DeerWaitJump starts the jump only if IsBack is still set by then; when
        // IsBack is set, clearing Isgo puts the coming jump in run-away mode.
        Invoke("DeerWaitJump", Random.Range(0.5f, 1f));
        if (IsBack)
        {
            Isgo = false;
        }

    }

    void DeerWaitJump()
    {
        if (IsBack)
        {
            AmState = AnimalState.Jump;
            // Clearing IsBack stops later visibility events from restarting the jump until Walk
            // re-arms it.
            IsBack = false;
        }
    }

    void OnBecameInvisible()
    {
        if (_cameraT.DontMoveGameObject.Contains(gameObject))
        {
            _cameraT.DontMoveGameObject.Remove(gameObject);
        }
        // A run-away jump that leaves the view ends 0.5 s later in Walk, with Isgo set so clicks
        // can trigger short jumps.
        if (!Isgo)
        {
            if (AmState == AnimalState.Jump)
            {
                StartCoroutine(DeerJumpTimer());
            }
        }
    }

    /// <summary>
    /// 定时执行动画状态
    /// </summary>
    /// <returns></returns>
    IEnumerator DeerJumpTimer()
    {
        yield return new WaitForSeconds(0.5f);
        Isgo = true;
        AmState = AnimalState.Walk;
    }

    void OnClick()
    {
        ClickEvent();
        // Clicks before the first run-away jump has finished only give the scale feedback.
        if (!Isgo)
        {
            return;
        }
        times++;
        timer = 0;
        // timer restarts so JumpSpeedChange counts this 0.8 s jump from zero.
        StateDuration = 0.8f;
        AmState = AnimalState.Jump;
        DriverAnimation._instance.BeHappy();
    }

    /// <summary>
    /// 点击小鹿时产生缩放机制
    /// </summary>
    void ClickEvent()
    {

        // The tween keeps the sign of the current facing, so a mirrored deer swells to -1.3
        // without flipping.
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

        DriverAnimation._instance.BeHappy();
    }

    /// <summary>
    /// 改变跳跃速度
    /// </summary>
    /// <returns></returns>
    float JumpSpeedChange()
    {
        // Advances the shared state timer and returns it; Jump uses it for both the 0.8 s wrap and
        // the click-jump length.
        timer += Time.fixedDeltaTime;
        return timer;
    }
    
    /// <summary>
    /// one also plays the run-away sound, but only while the deer is registered with the camera
    /// helper, between OnBecameVisible and OnBecameInvisible; one, two and three all set the jump
    /// speed to 4.
    /// </summary>
    public void one()
    {
        if (_cameraT.DontMoveGameObject.Contains(gameObject))
        {
            App.MgrAudio.MultPlay("deer_run_away", 0.35f, 1f);
        }
            
            JumpSmooth = 4;
    }
    public void two()
    {
        JumpSmooth = 4;
    }
    public void three()
    {
        JumpSmooth = 4;
    }
    /// <summary>
    /// four, five and six raise the jump speed to 6, 9 and 10, where 10 is the starting value.
    /// </summary>
    public void four()
    {
        JumpSmooth = 6;
    }
    public void five()
    {
        JumpSmooth = 9;
    }
    public void six()
    {
        JumpSmooth = 10;
    }
}
