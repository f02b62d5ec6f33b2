using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controller of the car assembly screen: the tools, the link markers and the GO button.
/// </summary>
public class Transfer : MonoBehaviour {
    /// <summary>
    /// Every tool registers its DragObject here at its Start.
    /// </summary>
    public List<DragObject> ToolDragList = new List<DragObject>();

    /// <summary>
    /// Tools attached to the car, hidden while they ride on it.
    /// </summary>
    public List<ToolsDragAndPress> ToolDragAndPressList = new List<ToolsDragAndPress>();

    public bool CanDrag = true;

    public GameObject GoButton;

    void Start() {
        StartCoroutine(ToolsToPlace());
    }

    /// <summary>
    /// Once the tools have registered, each is sent to its place, which makes it pressable.
    /// </summary>
    IEnumerator ToolsToPlace() {
        yield return null;
        foreach (DragObject drag in ToolDragList) {
            ToolsDragAndPress tool = drag.GetComponent<ToolsDragAndPress>();
            tool.StartCoroutine(tool.ToolBack());
        }
    }

    /// <summary>
    /// Shows or hides the link markers. Hidden ones still take a tool, so a tool can replace the
    /// one on the car; GOClick turns them off for good.
    /// </summary>
    public void LinkGameShow(bool show) {
        foreach (GameObject link in GameObject.FindGameObjectsWithTag("LinkSign")) {
            foreach (Renderer render in link.GetComponentsInChildren<Renderer>()) {
                render.enabled = show;
            }
        }
    }

    public void GoShow(bool show) {
        GoButton.SetActive(show);
    }

    /// <summary>
    /// The tools attached before are shown again and sent back to their places, so one tool rides
    /// at a time.
    /// </summary>
    public void ToolsSatyBeBack() {
        foreach (ToolsDragAndPress tool in ToolDragAndPressList) {
            tool.gameObject.SetActive(true);
            tool.StartCoroutine(tool.ToolBack());
        }
        ToolDragAndPressList.Clear();
    }
}
