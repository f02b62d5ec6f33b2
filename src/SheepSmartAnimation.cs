/*
 * Drives one sheep through a timer-based state machine of lying down, sleeping, standing up,
 * walking and eating, and each state method keeps the Animator bools in step. Two interruptions
 * are checked before the normal timing of each of the five idle states: becoming visible starts a
 * call (IsCall), and a click asks for a trip into the shed (IsGotoRoom). A shed trip walks through
 * Room to a RoomFinally spot, lies down, sleeps, then walks back through Room to StartPos and
 * resumes walking or lying. timer, StateDuration and AmState are shared by all states, so each
 * transition resets timer and sets the next duration.
 */
using UnityEngine;

public class SheepSmartAnimation : AnimalAnimationParent {

    /// <summary>
    /// NearGlass counts a grass patch as reachable for eating only within this radius.
    /// </summary>
    public float AnimationDis = 0.02f;

    public bool IsGraySheep;

    public AnimationClip Clip;

    public SpriteRenderer[] GlassRenders;

    /// <summary>
    /// Radius used only by GlassBeHalf, separate from AnimationDis.
    /// </summary>
    public float distance = 0.1f;

    /// <summary>
    /// Time since the current call began. States compare it against 1.6, 2.1 or 3.7 seconds.
    /// </summary>
    float CallTimer;

    /// <summary>
    /// Time spent standing up before leaving for the shed.
    /// </summary>
    float GotoRoomTimer;

    /// <summary>
    /// Time spent standing up in the shed before walking back out.
    /// </summary>
    float BackRoomTimer;

    public Sprite HalfGalss;

    public Sprite FullGlass;

    bool IsDown;

    bool IsCall;

    public Transform Room;

    /// <summary>
    /// Two lying spots in the shed. Index 0 is handed out while FirstRoomIsEmpty is true and index
    /// 1 otherwise, so while spot 0 is taken every later sheep goes to spot 1.
    /// </summary>
    public Transform[] RoomFinally;

    Vector3 StartPos;

    /// <summary>
    /// Walk target on the way in: Room first, then the chosen spot.
    /// </summary>
    public Vector3 GotempTs;

    /// <summary>
    /// Walk target on the way out: Room first, then StartPos.
    /// </summary>
    public Vector3 BacktempTs;

    public bool IsGotoRoom;

    /// <summary>
    /// Static, so every sheep shares it and only one sheep at a time holds RoomFinally[0].
    /// </summary>
    public static bool FirstRoomIsEmpty = true;

    public bool IsBackRoom;

    public static bool IsInHouse;

    /// <summary>
    /// Set once a shed trip has begun, so the IsGotoRoom checks in each state do not start it
    /// again.
    /// </summary>
    bool _IsGoingRoom;

    /// <summary>
    /// Keeps the spot chosen on this trip fixed until the sheep is back at StartPos.
    /// </summary>
    bool IsSelectRoom;

    /// <summary>
    /// Walk direction in the Walk state. During shed trips it is reused as the offset to the
    /// current target.
    /// </summary>
    Vector3 dir = -Vector3.right;

    /// <summary>
    /// The state to resume after a shed trip: 1 resumes Walk and 0 resumes DownFoot.
    /// </summary>
    int StateNum = 1;

    TweenScale Ts;

    CamereaTest CmTs;
    /// <summary>
    /// Targets for the click pop. The negative x keeps a mirrored sprite facing the same way while
    /// it grows.
    /// </summary>
    public Vector2 RightBigScal = new Vector2(1.2f, 1.2f);
    public Vector2 LeftBigScal = new Vector2(-1.2f, 1.2f);

    string[] SheepAudio = { "sheep_1", "sheep_2", "sheep_3" };

    private void Start() {
        GotempTs = Room.position;
        BacktempTs = Room.position;
        StartPos = transform.position;
        // Base Start runs after the spawn point is stored, so StartPos is the position before any
        // movement.
        base.Start();
        StartState();
        IsInHouse = false;
        // The gray sheep keeps the shared controller but plays Clip wherever the SheepEatAnimation
        // clip would play.
        if (IsGraySheep) {
            AnimatorOverrideController Aoc = new AnimatorOverrideController();
            Aoc.runtimeAnimatorController = _am.runtimeAnimatorController;
            Aoc["SheepEatAnimation"] = Clip;
            _am.runtimeAnimatorController = Aoc;
        }
        Ts = GetComponent<TweenScale>();
        // Short pop for ClickEvent. Its from and to values are set on each click.
        Ts.duration = 0.2f;


        CmTs = FindObjectOfType<CamereaTest>();
    }

    /// <summary>
    /// Each state method advances by Time.fixedDeltaTime, so the state logic runs once per physics
    /// step.
    /// </summary>
    private void FixedUpdate() {

        AnimalActive();
    }

    #region 状态
    /// <summary>
    /// Lying down. The Down trigger fires once per entry, guarded by IsDown. A call stands the
    /// sheep up and sends it walking at 3.7 s. A shed request stands it up for 2.1 s and leaves
    /// with StateNum 0, so it will lie down again afterwards. Otherwise, after 2.1 s it falls
    /// asleep for 2 to 4 s.
    /// </summary>
    protected override void DownFoot() {

        if (!IsDown) {
            _am.SetTrigger("Down");
            IsDown = true;
        }

        if (IsCall) {
            _am.SetBool("Down", false);
            _am.SetBool("Up", true);
            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 2.1f) {
                _am.SetBool("Up", false);
                if (CallTimer >= 3.7f) {
                    _am.SetBool("Call", false);
                    IsCall = false;
                    CallTimer = 0;
                    StateDuration = UnityEngine.Random.Range(1, 6);
                    IsDown = false;
                    AmState = AnimalState.Walk;
                }
            }

        } else if (IsGotoRoom && !_IsGoingRoom) {
            _am.SetBool("Down", false);
            StateNum = 0;
            _am.SetBool("Walk", false);
            _am.SetBool("GotoRoom", true);
            _am.SetBool("Up", false);
            _am.SetBool("BackRoom", false);
            GotoRoomTimer += Time.fixedDeltaTime;
            if (GotoRoomTimer >= 2.1f) {
                _IsGoingRoom = true;
                timer = 0;
                IsDown = false;
                GotoRoomTimer = 0;
                _am.SetBool("GotoRoom", false);
                AmState = AnimalState.GotoRoom;
            }

        } else {

            timer += Time.fixedDeltaTime;
            if (timer >= 2.1f) {
                _am.SetBool("Down", false);
                IsDown = false;
                StateDuration = UnityEngine.Random.Range(2, 5);
                timer = 0;
                AmState = AnimalState.Sleep;
            }
        }



    }

    /// <summary>
    /// Sleeping. Besides calls and shed requests, IsBackRoom means the sheep is sleeping inside the
    /// shed, where a call does not wake it, and will walk out once its time is up.
    /// </summary>
    protected override void Sleep() {
        _am.SetBool("Sleep", true);
        _am.SetBool("Walk", false);
        _am.SetBool("Eat", false);

        if (IsCall && !IsBackRoom) {
            _am.SetBool("Sleep", false);
            _am.SetBool("Up", true);
            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 2.1f) {
                _am.SetBool("Up", false);
                if (CallTimer >= 3.7f) {
                    _am.SetBool("Call", false);
                    IsCall = false;
                    IsDown = false;
                    CallTimer = 0;
                    StateDuration = UnityEngine.Random.Range(1, 6);
                    AmState = AnimalState.Walk;
                }
            }

        } else if (IsGotoRoom && !_IsGoingRoom) {
            IsDown = false;
            _am.SetBool("Sleep", false);
            StateNum = 0;
            _am.SetBool("Up", true);
            GotoRoomTimer += Time.fixedDeltaTime;
            // After the 2.1 s stand-up the sheep heads for the shed and later returns to lying
            // down, because StateNum is 0.
            if (GotoRoomTimer >= 2.1f) {
                timer = 0;
                GotoRoomTimer = 0;
                _am.SetBool("GotoRoom", false);
                _am.SetBool("Up", false);
                _IsGoingRoom = true;
                AmState = AnimalState.GotoRoom;
            }

        } else if (IsBackRoom) {
            timer += Time.fixedDeltaTime;
            if (timer >= StateDuration) {
                _am.SetBool("Sleep", false);
                _am.SetBool("Up", true);
                BackRoomTimer += Time.fixedDeltaTime;
                // BackRoomTimer only starts counting after StateDuration has passed, so the
                // stand-up adds another 2.1 s before the walk back.
                if (BackRoomTimer >= 2.1f) {
                    timer = 0;
                    GotoRoomTimer = 0;
                    _am.SetBool("Up", false);
                    _am.SetBool("BackRoom", false);
                    // Frees the first shed spot if this sheep held it, so the next sheep sent in
                    // can take it.
                    if (GotempTs == RoomFinally[0].position) FirstRoomIsEmpty = true;
                    AmState = AnimalState.BackToPos;
                }
            }
        } else {

            timer += Time.fixedDeltaTime;

            if (timer >= StateDuration) {
                _am.SetBool("Sleep", false);
                // The next awake stretch, counted through UpFoot and Walk, lasts 4 to 9 seconds.
                StateDuration = UnityEngine.Random.Range(4, 10);
                timer = 0;
                IsGotoRoom = false;
                AmState = AnimalState.UpFoot;
            }
        }
    }

    /// <summary>
    /// Walking between LeftLimit and RightLimit. A call here only lets the call animation run for
    /// 1.6 s without leaving the walk. A shed request leaves at once with StateNum 1.
    /// </summary>
    protected override void Walk() {
        _am.SetBool("Walk", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Up", false);
        _am.SetBool("Eat", false);

        if (IsCall) {

            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 1.6f) {
                _am.SetBool("Call", false);
                IsCall = false;
                CallTimer = 0;
            }


        } else if (IsGotoRoom && !_IsGoingRoom) {
            _IsGoingRoom = true;
            StateNum = 1;
            timer = 0;
            _am.SetBool("GotoRoom", false);
            _IsGoingRoom = true;
            AmState = AnimalState.GotoRoom;

        } else {
            timer += Time.fixedDeltaTime;
            if (timer >= StateDuration) {
                // The walk only turns into eating once the sheep is next to a grass patch facing
                // the same way, so it may walk past StateDuration.
                if (NearGlass()) {
                    timer = 0;
                    StateDuration = UnityEngine.Random.Range(4, 9);
                    AmState = AnimalState.Eat;
                }
            }
            // -Vector3.left is +x, so the sheep turns right at the left limit and left at the
            // right limit.
            if (transform.localPosition.x <= LeftLimit) {
                dir = -Vector3.left;
            } else if (transform.localPosition.x >= RightLimit) {
                dir = -Vector3.right;
            }
            // The sprite faces left by default, so it is mirrored with x scale -1 while moving
            // right. NearGlass relies on the sign of this scale.
            if (dir == Vector3.right) {
                transform.localScale = new Vector3(-1, 1, 0);
            } else {
                transform.localScale = Vector3.one;
            }
            transform.Translate(dir * Smooth * Time.deltaTime);

        }
    }
    /// <summary>
    /// Eating. A call ends the meal after 1.6 s and the sheep walks on. After StateDuration, a coin
    /// toss picks lying down for 5 to 11 s or walking for 1 to 5 s.
    /// </summary>
    protected override void Eat() {
        _am.SetBool("Eat", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Walk", false);
        _am.SetBool("Up", false);
        if (IsCall) {
            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 1.6f) {
                _am.SetBool("Call", false);
                _am.SetBool("Eat", false);
                IsCall = false;
                CallTimer = 0;
                StateDuration = UnityEngine.Random.Range(1, 6);
                AmState = AnimalState.Walk;
            }


        } else if (IsGotoRoom && !_IsGoingRoom) {
            _IsGoingRoom = true;
            StateNum = 1;
            timer = 0;
            _am.SetBool("GotoRoom", false);

            AmState = AnimalState.GotoRoom;

        } else {
            timer += Time.fixedDeltaTime;
            if (timer >= StateDuration) {
                timer = 0;
                int R = UnityEngine.Random.Range(0, 2);
                if (R == 0) {
                    StateDuration = UnityEngine.Random.Range(5, 12);
                    AmState = AnimalState.DownFoot;
                } else {
                    StateDuration = UnityEngine.Random.Range(1, 6);
                    AmState = AnimalState.Walk;
                }
            }
        }
    }

    /// <summary>
    /// Standing up for 2.1 s, then walking. After Sleep the walk keeps the 4 to 9 s StateDuration
    /// set there.
    /// </summary>
    protected override void UpFoot() {


        _am.SetBool("Up", true);
        if (IsCall) {
            CallTimer += Time.fixedDeltaTime;
            if (CallTimer >= 2.1f) {
                _am.SetBool("Up", false);
                _am.SetBool("Call", false);
                IsCall = false;
                CallTimer = 0f;
                AmState = AnimalState.Walk;
            }
        } else if (IsGotoRoom && !_IsGoingRoom) {
            _IsGoingRoom = true;
            timer = 0;
            StateNum = 1;
            _am.SetBool("GotoRoom", false);
            _am.SetBool("Up", false);

            AmState = AnimalState.GotoRoom;

        } else {
            timer += Time.fixedDeltaTime;
            if (timer >= 2.1f) {
                _am.SetBool("Up", false);
                timer = 0;
                AmState = AnimalState.Walk;
            }
        }

    }
    /// <summary>
    /// Swaps every grass patch within distance of the sheep to the HalfGalss sprite. GlassFull
    /// restores every patch, however far away it is.
    /// </summary>
    public void GlassBeHalf() {
        for (int i = 0; i < GlassRenders.Length; i++) {
            float dis = Vector2.Distance(transform.position, GlassRenders[i].transform.position);
            if (dis < distance) {
                GlassRenders[i].sprite = HalfGalss;
            }
        }

    }
    public void GlassFull() {
        for (int i = 0; i < GlassRenders.Length; i++) {

            GlassRenders[i].sprite = FullGlass;
        }

    }

    /// <summary>
    /// Walks into the shed. While the sheep is to the right of Room it heads for Room. Once it no
    /// longer is, a spot is picked once per trip and the sheep walks there, and GoRoomDown lays it
    /// down on arrival.
    /// </summary>
    protected override void GotoRoom() {

        IsCall = false;
        _am.SetBool("Walk", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Eat", false);
        _am.SetBool("Call", false);
        IsBackRoom = false;
        // Example: with Room at x 5, a sheep at x 8 targets Room. At x 5 or less it targets
        // RoomFinally[0] if that spot is free, otherwise RoomFinally[1].
        if (transform.position.x > Room.position.x) {
            GotempTs = Room.position;
        } else {
            if (!IsSelectRoom) {


                // Claims spot 0. Sleep frees it again when this sheep walks out of the shed.
                if (FirstRoomIsEmpty) {
                    GotempTs = RoomFinally[0].position;
                    FirstRoomIsEmpty = false;
                } else {
                    GotempTs = RoomFinally[1].position;
                }

                IsSelectRoom = true;
            }
        }




        dir = GotempTs - transform.position;
        if (dir.x >= 0) {
            transform.localScale = new Vector3(-1, 1, 1);
        } else {
            transform.localScale = Vector3.one;
        }
        float dis = Vector3.Distance(GotempTs, transform.position);
        if (dis <= 0.05f) {
            // Room is only a waypoint. The sheep keeps stepping toward it until its x is no longer
            // greater, and that switches the target to a shed spot.
            if (GotempTs != Room.position) {
                GoRoomDown();
            } else {
                transform.Translate(dir.normalized * Smooth * Time.deltaTime);
            }
        } else {

            transform.Translate(dir.normalized * Smooth * Time.deltaTime);
        }
    }

    /// <summary>
    /// Lies down at the spot. After 2.1 s the sheep sleeps there for 5 to 8 s with IsBackRoom set,
    /// which sends it back out when it wakes.
    /// </summary>
    private void GoRoomDown() {
        if (!IsDown) {
            _am.SetTrigger("Down");
            IsDown = true;
        }
        timer += Time.fixedDeltaTime;
        if (timer >= 2.1f) {
            _am.SetBool("Down", false);
            IsDown = false;
            StateDuration = UnityEngine.Random.Range(5, 9);
            timer = 0;
            IsBackRoom = true;
            AmState = AnimalState.Sleep;
        }

    }

    /// <summary>
    /// Walks out of the shed: to Room first while the sheep is still left of it, then on to
    /// StartPos. On arrival it clears the trip flags and resumes Walk or DownFoot according to
    /// StateNum.
    /// </summary>
    protected override void BackToPos() {
        IsGotoRoom = false;
        IsCall = false;
        _am.SetBool("Walk", true);
        _am.SetBool("Sleep", false);
        _am.SetBool("Call", false);
        _am.SetBool("Eat", false);
        if (Room.position.x > transform.position.x) {
            BacktempTs = Room.position;
        } else {
            BacktempTs = StartPos;
        }
        dir = BacktempTs - transform.position;
        // A unit facing direction kept for Walk. dir holds the full offset here, and Walk compares
        // dir with Vector3.right, so dir must get this unit value back before walking resumes.
        Vector3 Dir = Vector3.right;
        if (dir.x >= 0) {
            transform.localScale = new Vector3(-1, 1, 1);
            Dir = Vector3.right;
        } else {
            transform.localScale = Vector3.one;
            Dir = -Vector3.right;
        }
        transform.Translate(dir.normalized * Smooth * Time.deltaTime);
        float dis = Vector3.Distance(BacktempTs, transform.position);
        if (dis <= 0.05f) {
            if (BacktempTs != Room.position) {
                IsSelectRoom = false;
                IsBackRoom = false;
                timer = 0;
                StateDuration = UnityEngine.Random.Range(1, 6);
                dir = Dir;
                // Resets the target so the next trip out starts at Room again.
                BacktempTs = Room.position;
                _IsGoingRoom = false;
                if (StateNum == 1) {
                    AmState = AnimalState.Walk;
                } else {
                    AmState = AnimalState.DownFoot;
                }
            }

        }
    }
    #endregion

    /// <summary>
    /// Every click plays the pop and a bleat. Only a click made while IsGotoRoom is clear starts a
    /// trip, so later clicks cannot reset the trip's timers halfway.
    /// </summary>
    private void OnClick() {

        ClickEvent();
        if (IsGotoRoom) {
            return;
        }
        IsGotoRoom = true;

        BackRoomTimer = 0;
        GotoRoomTimer = 0;
    }


    /// <summary>
    /// True when a grass patch is closer than AnimationDis and its x scale equals the sheep's. For
    /// example, a sheep scaled -1 while moving right ignores a patch scaled 1.
    /// </summary>
    bool NearGlass() {

        for (int i = 0; i < GlassRenders.Length; i++) {
            float dis = Vector2.Distance(transform.position, GlassRenders[i].transform.position);
            if (dis < AnimationDis) {
                if (GlassRenders[i].transform.localScale.x == transform.localScale.x) {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Coin toss between lying down and walking for 1 to 5 seconds.
    /// </summary>
    void StartState() {
        timer = 0;
        int R = UnityEngine.Random.Range(0, 2);
        if (R == 0) {
            AmState = AnimalState.DownFoot;
            StateDuration = UnityEngine.Random.Range(4, 10);
        } else {
            AmState = AnimalState.Walk;
            StateDuration = UnityEngine.Random.Range(1, 6);
        }

    }




    /// <summary>
    /// Coming on screen adds the sheep to CmTs.DontMoveGameObject, once only because of the
    /// Contains check. It also starts a call unless one is already running. OnBecameInvisible takes
    /// the sheep off the list again.
    /// </summary>
    void OnBecameVisible() {
        if (!CmTs.DontMoveGameObject.Contains(gameObject)) {
            CmTs.DontMoveGameObject.Add(gameObject);
        }

        if (!IsCall) {
            CallTimer = 0f;
            _am.SetBool("Call", true);
            IsCall = true;
        }
    }
    void OnBecameInvisible() {
        if (CmTs.DontMoveGameObject.Contains(gameObject)) {
            CmTs.DontMoveGameObject.Remove(gameObject);
        }
    }


    /// <summary>
    /// Pops the sprite from unit size to 1.2 times, keeping the sign of x so a mirrored sheep stays
    /// mirrored. It then plays a random bleat and makes the driver react.
    /// </summary>
    void ClickEvent() {
        if (transform.localScale.x >= 0) {
            Ts.ResetToBeginning();
            Ts.from = new Vector2(1, 1);
            Ts.to = RightBigScal;
            Ts.PlayForward();
        } else {
            Ts.ResetToBeginning();
            Ts.from = new Vector2(-1, 1);
            Ts.to = LeftBigScal;
            Ts.PlayForward();
        }

        // Random.Range with ints excludes its top, so any of the clips can be picked.
        App.MgrAudio.Play(SheepAudio[UnityEngine.Random.Range(0, SheepAudio.Length)]);

        DriverAnimation._instance.BeHappy();


    }


    /// <summary>
    /// Plays a random bleat from SheepAudio through MultPlay rather than Play.
    /// </summary>
    public void SheepCallAudio() {

        App.MgrAudio.MultPlay(SheepAudio[UnityEngine.Random.Range(0, SheepAudio.Length)]);

    }
}
