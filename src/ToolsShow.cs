/*
 * Shows one tool out of Tools by name and keeps it in go for the later gravity and visibility
 * calls. It also switches all FireShows effects on or off together.
 */
using System.Collections;
using UnityEngine;

public class ToolsShow : MonoBehaviour {

    public GameObject[] Tools;

    public GameObject[] FireShows;

    GameObject go;
    int gravityCalls;

    /// <summary>
    /// A name that matches no tool hides all of them and leaves go on the previous tool. A match
    /// also records the name in App.MgrData.ToolName.
    /// </summary>
    public void ToolShow(string name) {
        for (int i = 0; i < Tools.Length; i++) {
            if (Tools[i].name == name) {
                Tools[i].SetActive(true);
                go = Tools[i];
                App.MgrData.ToolName = name;
            } else {
                Tools[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Counts every call and ignores the first two, as well as any call made while no tool is
    /// shown. After that, yes sets every Rigidbody2D gravityScale under go to 0, and false sets it
    /// to 1.
    /// </summary>
    public void ToolGravityScalIsBezer0(bool yes = true) {
        gravityCalls++;
        if (go == null || gravityCalls < 3) {
            return;
        }
        if (yes) {
            Rigidbody2D[] Rb2ds = go.GetComponentsInChildren<Rigidbody2D>();

            foreach (var item in Rb2ds) {
                item.gravityScale = 0;
            }
        } else {
            Rigidbody2D[] Rb2ds = go.GetComponentsInChildren<Rigidbody2D>();
            foreach (var item in Rb2ds) {
                item.gravityScale = 1;
            }
        }

    }

    void ChildSpriteRendersBeOne(GameObject go) {

        SpriteRenderer[] SPs = go.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < SPs.Length; i++) {
            SPs[i].color = new Color(1, 1, 1, 1);
        }
    }
    IEnumerator ChildSpriteRenderBezero(GameObject go) {


        while (true) {
            SpriteRenderer[] Renders = go.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < Renders.Length; i++) {
                Renders[i].color -= new Color(0, 0, 0, 0.25f);
            }
            if (Renders[0].color.a <= 0.01f) {
                go.SetActive(false);
                yield break;
            }
            yield return new WaitForFixedUpdate();
        }
    }


    /// <summary>
    /// Sets alpha to 1 or 0 on every SpriteRenderer under the shown tool, keeping the colour white.
    /// </summary>
    public void SpriteCansee(bool can = true) {
        if (go == null) {
            return;
        }

        if (can) {
            SpriteRenderer[] Renders = go.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < Renders.Length; i++) {
                Renders[i].color = new Color(1, 1, 1, 1);
            }
        } else {
            SpriteRenderer[] Renders = go.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < Renders.Length; i++) {
                Renders[i].color = new Color(1, 1, 1, 0);
            }
        }


    }

    public void AllFireShow() {
        for (int i = 0; i < FireShows.Length; i++) {
            FireShows[i].SetActive(true);
        }
    }

    public void AllFireDontShow() {
        for (int i = 0; i < FireShows.Length; i++) {
            FireShows[i].SetActive(false);
        }
    }
}
