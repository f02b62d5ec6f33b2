/*
 * Lets a tool be pressed, dragged and dropped onto a LinkSign trigger. Pressing raises its sort
 * order and scales it up. Releasing either sends it home with ToolBack or just scales it down,
 * depending on _tf.CanDrag. Touching a LinkSign while pressed tweens the tool onto LinkPos;
 * ToolsShow then shows the matching tool and this dragged copy is hidden. The static IsPinjie lets
 * only one tool link at a time.
 */
using System.Collections;
using UnityEngine;

public class ToolsDragAndPress : MonoBehaviour {
    /// <summary>
    /// Static, so it blocks every tool. It is set while a tool is linking and cleared in
    /// HadPaidtool or in the CheckUnlock callback.
    /// </summary>
    public static bool IsPinjie;

    public int RenderOrder = 15;

    SpriteRenderer ChildRender;

    public Vector3 LinkPos;

    public TweenScale ToolsTs;
    public Vector3 fromScal = new Vector3(0.5f, 0.5f, 0);

    public Vector3 ToScal = new Vector3(0.7f, 0.7f, 0);

    Vector3 _StartPos;

    /// <summary>
    /// Starts true, which makes OnPress and OnTriggerStay2D return early. ToolBack is the only
    /// place that clears it, and a link sets it again.
    /// </summary>
    public bool _IsStay = true;

    DragObject _ToolsDrag;

    TweenPosition _ToolTp;

    bool Press;

    ToolsShow ToolShow;

    Transfer _tf;

    public MgrCarTools CarTools;
    /// <summary>
    /// Base tween time. Linking doubles it to 0.5 s with the default value, and HadPaidtool
    /// restores it.
    /// </summary>
    public static float TsTime = 0.25f;

    private void Start() {
        CarTools = GetComponent<MgrCarTools>();
        ToolsTs = GetComponent<TweenScale>();
        ToolsTs.duration = TsTime;
        _ToolsDrag = GetComponent<DragObject>();

        _tf = FindObjectOfType<Transfer>();
        _tf.ToolDragList.Add(_ToolsDrag);
        _ToolTp = GetComponent<TweenPosition>();
        _ToolTp.duration = TsTime;
        // Home position that ToolBack tweens back to.
        _StartPos = transform.localPosition;

        if (transform.childCount > 0) {
            ChildRender = transform.GetChild(0).GetComponent<SpriteRenderer>();
        }




    }


    void OnPress(bool IsPress) {


        if (_tf.CanDrag) {
            _ToolsDrag._DragScale = Vector2.one;
        }
        Press = IsPress;
        if (_IsStay) {
            return;
        }
        if (IsPress) {
            App.MgrAudio.MultPlay("factory_press");

            // 102 and 101 draw the pressed tool and its child above the 100 and 99 used at rest,
            // keeping the child one step below its parent.
            GetComponent<SpriteRenderer>().sortingOrder = 102;
            if (ChildRender != null) {
                ChildRender.sortingOrder = 101;
            }

            ToolsTs.PlayForward();
        } else {
            if (_tf.CanDrag) {


                StartCoroutine(ToolBack());

            } else {
                GetComponent<SpriteRenderer>().sortingOrder = 100;
                if (ChildRender != null) {
                    ChildRender.sortingOrder = 99;
                }
                ToolsTs.PlayReverse();
            }






        }
    }

    void OnTriggerStay2D(Collider2D other) {

        // Only a pressed, unlocked tool may link, and only while no other tool is linking.
        if (_IsStay || !Press || IsPinjie) {
            return;
        }

        if (other.tag == "LinkSign") {

            _IsStay = true;

            StartCoroutine(ToolScalBeOne());
            IsPinjie = true;


        }



    }

    /// <summary>
    /// Moves the tool to LinkPos at full scale over twice TsTime. It then hands over to
    /// HadPaidtool, unless the MgrCarTools tool is not free and CheckUnlock returns false.
    /// </summary>
    IEnumerator ToolScalBeOne() {
        ToolsTs.duration = TsTime * 2;
        _ToolTp.duration = TsTime * 2;


        _tf.LinkGameShow(false);
        ToolsTs.from = transform.localScale;
        ToolsTs.to = Vector3.one;
        _ToolTp.from = transform.localPosition;
        _ToolTp.to = LinkPos;

        _ToolsDrag._DragScale = Vector2.zero;


        ToolsTs.ResetToBeginning();
        _ToolTp.ResetToBeginning();
        ToolsTs.PlayForward();
        _ToolTp.PlayForward();

        ToolShow = FindObjectOfType<ToolsShow>();
        ToolShow.ToolGravityScalIsBezer0(false);
        yield return new WaitForSeconds(TsTime * 2);


        if (CarTools != null) {


            if (!CarTools.IsFree) {

                // When CheckUnlock returns false, no tool is shown and the coroutine ends here.
                // The lambda, when it runs, sends the tool home, shows the link game again and
                // clears IsPinjie.
                bool IsLock = App.MgrUnlock.CheckUnlock(HadPaidtool, () => {
                    StartCoroutine(ToolBack());
                    _tf.LinkGameShow(true);
                    IsPinjie = false;
                    _ToolsDrag._DragScale = Vector2.one;
                });
                if (!IsLock) {
                    ToolShow.ToolShow("Null");
                    _tf.ToolsSatyBeBack();
                    ToolShow.ToolGravityScalIsBezer0();
                    _tf.GoShow(false);

                    yield break;
                } else {
                    HadPaidtool();
                }
            } else {

                HadPaidtool();
            }





        }







    }
    /// <summary>
    /// Shows the fire effects and the ToolsShow tool whose name matches this GameObject. It
    /// restores the tween times and clears IsPinjie so the next tool can link, then hides this
    /// dragged copy.
    /// </summary>
    void HadPaidtool() {
        App.MgrAudio.MultPlay("welding_short", 1f, 1.5f);
        ToolShow.AllFireShow();
        ToolShow.ToolShow(name);
        _tf.ToolsSatyBeBack();
        _tf.GoShow(true);
        GetComponent<SpriteRenderer>().sortingOrder = RenderOrder;
        if (ChildRender != null) {
            ChildRender.sortingOrder = 15;
        }
        _tf.ToolDragAndPressList.Add(this);
        ToolsTs.duration = TsTime;
        _ToolTp.duration = TsTime;

        IsPinjie = false;

        ToolShow.ToolGravityScalIsBezer0();
        gameObject.SetActive(false);
    }



    /// <summary>
    /// Reversing the scale tween shrinks the tool toward fromScal, while the position tween runs
    /// from where the tool is now to _StartPos. After TsTime it restores the rest sort orders and
    /// unlocks the tool.
    /// </summary>
    public IEnumerator ToolBack() {

        ToolsTs.from = fromScal;
        ToolsTs.to = ToScal;
        ToolsTs.PlayReverse();

        _ToolTp.from = transform.localPosition;

        _ToolTp.to = _StartPos;
        _ToolTp.ResetToBeginning();
        _ToolTp.PlayForward();

        yield return new WaitForSeconds(TsTime);
        GetComponent<SpriteRenderer>().sortingOrder = 100;
        if (ChildRender != null) {
            ChildRender.sortingOrder = 99;
        }
        _IsStay = false;
        _ToolsDrag._DragScale = Vector2.one;

    }


    void ToolsGravityBeZero(bool UseGravity = true) {
        if (UseGravity) {
            Rigidbody2D[] Rb2ds = GetComponentsInChildren<Rigidbody2D>();

            foreach (var item in Rb2ds) {
                item.gravityScale = 1;
            }
        } else {
            Rigidbody2D[] Rb2ds = GetComponentsInChildren<Rigidbody2D>();
            foreach (var item in Rb2ds) {
                item.gravityScale = 0;
            }
        }
    }
}
