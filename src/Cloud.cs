/*
 * Each physics step moves every cloud right at a random speed between SpeedLeftlim and
 * SpeedRightLim units per second. A cloud whose local x passes RightBorder is sent back to
 * LeftBorder.
 */
using UnityEngine;

// 控制云的运动
public class Cloud : MonoBehaviour {
    
    // 所有云
    public Transform[] Clouds;
    // 左右边界
    public float LeftBorder;
    public float RightBorder;

    public float SpeedLeftlim = 0.3f;
    public float SpeedRightLim = 0.9f;

    private  void FixedUpdate()
    {
        this.SingleCloudMove();
    }
    
    // 单个云精灵的运动
    private void SingleCloudMove()
    {
        
       foreach (Transform  p in this.Clouds)
       {
           if (p.localPosition.x>this.RightBorder)
           {
               p.localPosition = new Vector3(this.LeftBorder,p.localPosition.y,p.localPosition.z);
           }
           // The speed is drawn again every step, and Translate moves along the cloud's own right
           // axis.
           p.Translate(Vector3.right*Random.Range(this.SpeedLeftlim,this.SpeedRightLim)*Time.deltaTime);           
       }
    }
    
}
