using UnityEngine;

public class TitleButtonClick : MonoBehaviour
{

    bool IsClick;

    /// <summary>
    /// The first click plays the sound, shakes the button and asks MgrLevel to load SelectScene.
    /// </summary>
    void OnClick()
    {
        if (IsClick)
            return;
        IsClick = true;

        //播放按钮音效
        App.MgrAudio.Play("button_press", false);
        App.MgrTool.TweenShake(gameObject);
        App.MgrLevel.Load("SelectScene", 1f, LoadType.LoadingCacheStreamFadeAsync);

    }

}
