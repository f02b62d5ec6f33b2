/*
 * Title-screen camera: starts the looping title music, shows the Chinese or English title object
 * based on the system language, then follows Targets at a fixed offset.
 */
using UnityEngine;

public class TitleCamera : MonoBehaviour
{

    public Transform Targets;

    private Vector3 follow;
    public GameObject Chinese;
    public GameObject English;


   
    void Start()
    {
        //播放界面标题音乐
        App.MgrAudio.Play("loop_1_2_8bitdino", true);

        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:               
                Chinese.SetActive(true);
                break;
            default:
                English.SetActive(true);
                break;
        }
    
      transform.position=new Vector3(Targets.position.x + 2.8f,transform.position.y,transform.position.z);
      // Measured after placing the camera 2.8 units right of the target, so LateUpdate keeps that
      // x offset along with the camera's starting y and z offset.
      follow = transform.position - Targets.position;

    }

    void LateUpdate()
    {
        transform.position = Targets.position + follow;
    }
}
