using System.Collections;
using UnityEngine;

/// <summary>
/// Loads scenes after a delay. The fade of LoadType is not drawn here.
/// </summary>
public class MgrLevel : MonoBehaviour {
    bool _loading;

    /// <summary>
    /// Calls made while a load is under way are ignored, as GOClick repeats its call.
    /// </summary>
    public void Load(string scene, float time, LoadType type) {
        if (_loading) {
            return;
        }
        _loading = true;
        StartCoroutine(LoadLater(scene, time));
    }

    IEnumerator LoadLater(string scene, float time) {
        yield return new WaitForSeconds(time);
        // The old scene's sounds, loops too, end here, and their sources become free for reuse.
        foreach (AudioSource s in App.MgrAudio.GetComponents<AudioSource>()) {
            s.Stop();
            s.loop = false;
        }
        Application.LoadLevel(scene);
        // The load happens at the end of this frame; calls stay ignored until the next one.
        yield return new WaitForFixedUpdate();
        _loading = false;
    }
}
