/*
 * Builds a jointed hose between A and B. CreatPoint spaces copies of HPoint evenly along the
 * straight line from A to B. It hinges each copy to the one before it, and the first copy to A. It
 * then adds one more hinge that ties the last copy to B, and parents every copy to this object.
 * Finally it stores the copies' transforms in paths, in A-to-B order or reversed, depending on
 * _direction.
 */
using UnityEngine;

public class Hose : MonoBehaviour {
	public Transform A, B;
	public GameObject HPoint;//喷头
	int pointNum;//根据距离确定有多少个管道
	GameObject[] points;//喷头物体
	LineRenderer _lineRenderer;//画线渲染器
	public int order;//管子层级
	public enum Direction{
		AB,BA
	}
	public Direction _direction;
    public float precision = 0.2f;
	// Use this for initialization
    
	void Start ()
    {
        CreatPoint();
    }

    public void CreatPoint()
    {
		//算出有几个喷头节点
		float length=Vector2.Distance (A.transform.position,B.transform.position);

        // Example: a distance of 1.0 with precision 0.2 gives 5 copies, placed at 1/5, 2/5 and so
        // on, with the last one exactly at B.
        pointNum =Mathf.RoundToInt( length / precision);

        points = new GameObject[pointNum];

		//生成喷头
		for (int i=0;i<points.Length;i++) {
			points[i]=(GameObject)Instantiate(HPoint,A.position+(B.position-A.position)*(i+1)/pointNum,transform.rotation);

			if(i<1){
					points[0].GetComponent<HingeJoint2D>().connectedBody=A.rigidbody2D;
			}else{
					points[i].GetComponent<HingeJoint2D>().connectedBody=points[i-1].rigidbody2D;
			}

			//设置父体
			points[i].transform.parent = this.transform;
                
				
		}

		//最后一个节点接B
		points [points.Length - 1].AddComponent<HingeJoint2D> ().connectedBody =B.rigidbody2D;


		//生成管道数组
		paths=new Transform[points.Length];

		//根据方向生成管道数组
		if (_direction == Direction.AB) {
			//排序
			for(int i=0;i<paths.Length;i++)
			{
				paths[i]=points[i].transform;
			}
		} else {
			for(int i=0;i<paths.Length;i++)
			{
				paths[i]=points[paths.Length-i-1].transform;
			}
		}
    }
    Transform[] paths;

   
	
}
