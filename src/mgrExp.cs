/*
 * Unless IsFree is set, asks MgrUnlock for an unlock check after three seconds. A false result
 * stops the car, and the callback given to the check sets the car back to Normal.
 */
using UnityEngine;

/// <summary>
/// 乘坐飞机体验场景
/// </summary>
public class mgrExp : MgrScene
{
    public bool IsFree = false;//是否免费场景

	// Use this for initialization
	void Start ()
	{
        if(IsFree)
            return;

	    App.MgrTool.YieldMethod(3f, () =>
	    {
	        if (!App.MgrUnlock.CheckUnlock(() =>
	        {
	            if (CarController._instance != null)
	            {
	                CarController._instance.carstate = CarState.Normal;
	            }
	        }))
	        {
	            if (CarController._instance != null)
	            {
	                CarController._instance.CarStop();
	            }
	        }
	    });
    }
}
