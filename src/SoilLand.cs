/*
 * Seeds a piece of land with items according to the global land state. In the Waste state it picks
 * one or two distinct slots from ToolTs over successive physics steps, then places a randomly
 * chosen tool at each. In the harvest state it may place a scarecrow at one slot. The spawn
 * classes set farming when a stop marker is reached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoilLand : MonoBehaviour
{
    private int _ToolNumber;

    private string[] _ToolsNames = { "Coin", "Key", "Ring", "Screw", "Screwdriver", "Trowel", "Wood" };
    public List<Transform> ToolTs;
    [HideInInspector]
    public List<int> SaveRandomIndex;
    public Transform LeftTriggerTs;
    public Transform RightTriggerTs;
    public bool farming;
    public bool Growed;

    public float AddScareScrowY;
    private SceneData data;
    // Use this for initialization
    void Start()
    {
        // Random.Range on ints excludes the maximum, so this is 1 or 2.
        _ToolNumber = Random.Range(1, 3);

        data = Camera.main.GetComponent<SceneData>();
        if(App.MgrData.landState == LandState.Waste)
        {
            StartCoroutine(RandomPos());
        }
        if (App.MgrData.landState == LandState.harvest)
        {
            SpwanScareCrow();
        }
    }
    public void SpwanToolTs()
    {
        // Groups the spawned tools under one new object at the origin.
        GameObject toolparent = new GameObject();
        toolparent.transform.position = Vector3.zero;
        toolparent.name = "TooParent";
        for (int i = 0; i < _ToolNumber; i++)
        {
            // Any index of _ToolsNames.
            int j = Random.Range(0, _ToolsNames.Length);
			// SaveRandomIndex must already hold _ToolNumber distinct indices, which RandomPos
			// ensures.
			GameObject temp = Instantiate(data.GetUnderTool(_ToolsNames[j]), ToolTs[SaveRandomIndex[i]].position, Quaternion.identity) as GameObject;
            temp.transform.parent = toolparent.transform;
        }
    }
    private IEnumerator RandomPos()
    {
        while (true)
        {
            if (ToolTs.Count == 0)
            {
                yield break;
            }
            // Draws until _ToolNumber distinct slots are found, one draw per physics step; if
            // ToolTs has fewer slots than _ToolNumber, this never ends.
            int j = Random.Range(0, ToolTs.Count);
            // Entries already in the list count toward _ToolNumber, since it is not cleared here.
            if(!SaveRandomIndex.Contains(j))
            {
                SaveRandomIndex.Add(j);
            }
            if(SaveRandomIndex.Count== _ToolNumber)
            {
                SpwanToolTs();
                break;
            }
            yield return new WaitForFixedUpdate();
        }
    }
    private void SpwanScareCrow()
    {
        // 0 or 1, so a scarecrow appears half the time.
        int i = Random.Range(0, 2);
        if(i==0)
        {
            int j = Random.Range(0, ToolTs.Count);
            // Raised by AddScareScrowY above the chosen slot, with z set to 0.
            Instantiate(data.ScareCrow, new Vector3(ToolTs[j].position.x, ToolTs[j].position.y + AddScareScrowY, 0f), Quaternion.identity);
        }
    }
}
