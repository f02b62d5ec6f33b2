/*
 * A pickup that first falls off and is then collected by a click. A LidiTool-tagged collider
 * entering or staying starts ToolMoveToGround once; it flies the tool in a parabola to a point
 * beside where it started, then plays its scale tween. The first OnClick shakes the tool and
 * starts ToolMoveToCar, which parents it to the ToolsBag object, flies it to the bag while moving
 * with the car, and then destroys it. Both flights share speed, Gravity and dTime, and each
 * advances one step per fixed update.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 下车收集道具
/// </summary>
public class UnderLandTool : MonoBehaviour {




    TweenScale ToolTs;

    public float time = 1.0f;   //抛物线运动的时间  
    public float g = -10;       //模拟的重力加速度  

    Vector2 speed;         //初始速度  
   
    Vector2 Gravity;         //重力  

    float dTime;            //已经过去的时间  

    SpriteRenderer ToolRender;

    Vector2 Target1Pos;
 

	// Use this for initialization
	void Start () {

        // Taken from the starting position: 1 unit left and 0.3 units down.
        Target1Pos = transform.position + new Vector3(-1, -0.3f, 0);

        ToolRender = GetComponent<SpriteRenderer>();
        ToolTs = GetComponent<TweenScale>();

	}

    IEnumerator ToolMoveToGround(Vector3 TargerPos)
    {

        App.MgrAudio.MultPlay("item_jump", 1, 1);

        ToolRender.enabled = true;

        dTime = 0;
        ToolRender.sortingOrder = 100;

        // The initial velocity is chosen so that v·t + g·t²/2 reaches the target at t = time; with
        // time 1, g -10 and the target at (-1, -0.3) relative to the tool, speed is (-1, 4.7).
        speed = new Vector3((TargerPos.x - transform.position.x) / time, (TargerPos.y - transform.position.y) / time - 0.5f * g * time);

        while (true)
        {
            // Gravity grows with elapsed time, so the summed steps approximate the g·t²/2 drop.
            Gravity.y = g * (dTime += Time.fixedDeltaTime);

            transform.Translate(speed * Time.fixedDeltaTime);

            transform.Translate(Gravity * Time.fixedDeltaTime);

            // The loop ends one step early and snaps to the target, absorbing the stepping error.
            if (dTime >= time - Time.fixedDeltaTime)
            {
                transform.position = TargerPos;
                ToolTs.PlayForward();
                break;
            }
            yield return new WaitForFixedUpdate();
        }
    }
    IEnumerator ToolMoveToCar(Vector3 TargerPos)
    {

        App.MgrAudio.MultPlay("item_click_3", 1, 1);

        ToolTs.enabled = false;
        dTime = 0;

        // The tool is parented to the bag before flying; _ToolBagTs is only set once the tool has
        // dropped, so a click before that throws.
        transform.parent = _ToolBagTs;

        speed = new Vector3((TargerPos.x - transform.position.x) / time, (TargerPos.y - transform.position.y) / time - 0.5f * g * time);

        while (true)
        {
            Gravity.y = g * (dTime += Time.fixedDeltaTime);

            // Adding the car's velocity keeps the flight moving along with the car.
            transform.Translate((speed+CarController._instance.CarBody.velocity)* Time.fixedDeltaTime);

            transform.Translate(Gravity * Time.fixedDeltaTime);

            if (dTime > 0.2f)
            {
                ToolRender.sortingOrder = 18;
            }
            if (dTime >= time - Time.fixedDeltaTime)
            {

                App.MgrAudio.MultPlay("item_collect_1", 1, 1);
                DriverAnimation._instance.BeHappy();
                Destroy(gameObject);
                break;
            }

            yield return new WaitForFixedUpdate();
        }
    }

    bool _Isout;

    void OnTriggerEnter2D(Collider2D other)
    {

        // _Isout makes the drop start once, whichever trigger event sees the tool first.
        if (_Isout)
        {
            return;
        }
        if (other.tag == "LidiTool")
        {
            DriverAnimation._instance.BeScare();

            _ToolBagTs = GameObject.Find("ToolsBag").transform;
          
          
            StartCoroutine(ToolMoveToGround(Target1Pos));

            _Isout = true;
        }

    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (_Isout)
        {
            return;
        }
        if (other.tag == "LidiTool")
        {
            DriverAnimation._instance.BeScare();

            _ToolBagTs = GameObject.Find("ToolsBag").transform;

            StartCoroutine(ToolMoveToGround(Target1Pos));

            _Isout = true;

        }
    }

    Transform _ToolBagTs;
    bool _IsClick;
    void OnClick()
    {
        if (_IsClick)
        {
            return;
        }
        _IsClick = true;

        App.MgrTool.TweenShake(gameObject, 0);

        StartCoroutine(ToolMoveToCar(_ToolBagTs.position));
    }
}
