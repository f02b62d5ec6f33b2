/*
 * Shows one of four land-state objects for a single plot chosen by LineNumber and records the
 * state in landstate. Start takes the state string from the main camera's SceneData. GetLandState
 * instead reads line LineNumber of LandState.txt, and creates the file with four Waste lines if it
 * is missing. Both paths turn on the matching object and turn off the other three. For Pesticide
 * or harvest they also show the plant whose name equals the plot's seed name in SceneData.
 * RandomWheater reads landstate when its plot is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public enum LandState
{
    Waste = 1,//荒地
    Already = 2,//已播种
    Pesticide = 3,//洒农药
    harvest=4,//收获
}

public class SeleceLandState : MonoBehaviour
{
    public GameObject Waste;
    public GameObject Already;
    public GameObject Pesticide;
    public GameObject harvest;
    public GameObject[] PesticidePlant;
    public GameObject[] harvestPlant;
    /// <summary>
    /// Starts as Waste and changes only when a recognised state string is read. An unknown string
    /// keeps the previous value, which after Start is Waste even though no state object is switched
    /// on.
    /// </summary>
    public LandState landstate = LandState.Waste;
    static Dictionary<string, int> CarFileSystem;
    static Dictionary<string, int> PlaneFileSystem;
    /// <summary>
    /// Set in Start and read by both plant display methods. If GetLandState ran before Start and
    /// found Pesticide or harvest, those methods would find this still null.
    /// </summary>
    SceneData data;
    /// <summary>
    /// Picks the plot: values 1 to 4 select which SceneData fields are read, and the same number
    /// selects the line of LandState.txt.
    /// </summary>
    public int LineNumber = 1;
   
    // Use this for initialization
    void Start()
    {
        // SceneData has to be on the camera that Camera.main returns. The seed names for the plant
        // display come from this cached reference.
        data = Camera.main.GetComponent<SceneData>();
        // Start uses the SceneData strings, not the text file; the file is read only through
        // GetLandState.
        GetLandStateByPrefab();
    }

    /// <summary>
    /// Android, iOS, Mac editor and Mac player use persistentDataPath. Platforms not listed fall
    /// back to dataPath plus StreamingAssets.
    /// </summary>
    string GetDifferentSystemFilePath()
    {
        string pathRoot = string.Empty;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:       //在Android平台下的路径
                pathRoot = Application.persistentDataPath;
                break;
            case RuntimePlatform.IPhonePlayer:  //在iOS平台下的路径
                pathRoot = Application.persistentDataPath;
                break;
            case RuntimePlatform.OSXEditor:  //在Mac编辑器下的路径
                pathRoot = Application.persistentDataPath;
                break;
            case RuntimePlatform.OSXPlayer: //在Mac平台下，以本机形式运行时的路径
                pathRoot = Application.persistentDataPath;
                break;
            default:
                pathRoot = Application.dataPath + "/StreamingAssets";
                break;
        }
        return pathRoot;
    }

    //读取TXT文本
    string ReadLandState()
    {
        // Kept when LineNumber is 0, because then no line is read.
        string str = "Waste";
        string fullpath = GetDifferentSystemFilePath() + "/LandState.txt";
        try
        {
            string[] lines = File.ReadAllLines(fullpath);
            // Lines are 1-based: LineNumber 2 reads lines[1]. Only FileNotFoundException is caught,
            // so a LineNumber past the last line throws.
            if (LineNumber != 0)
            {
                str = lines[LineNumber - 1];
            }
        }
        catch (FileNotFoundException)
        {

            //如果文件路径下没有改文本则默认添加一个"waste"
            File.AppendAllText(fullpath, "Waste" + System.Environment.NewLine + "Waste" + System.Environment.NewLine + "Waste" + System.Environment.NewLine + "Waste");
            // The new file has four Waste lines, so LineNumber 1 to 4 all give Waste here.
            string[] lines = File.ReadAllLines(fullpath);
            if (LineNumber != 0)
            {
                str = lines[LineNumber - 1];
            }
        }
        return str;
    }

    //获取动态的本地地图状态
    public void GetLandState()
    {
        string str = ReadLandState();
        // Matching is exact and case-sensitive, and harvest is lower case. Any other text,
        // including an empty line, reaches default and changes neither the objects nor landstate.
        switch (str)
        {
            case "Waste":
                {
                    landstate = LandState.Waste;
                    Waste.SetActive(true);
                    Pesticide.SetActive(false);
                    harvest.SetActive(false);
                    Already.SetActive(false);
                }
                break;
            case "Already":
                {
                    landstate = LandState.Already;
                    Already.SetActive(true);
                    Waste.SetActive(false);
                    Pesticide.SetActive(false);
                    harvest.SetActive(false);
                }
                break;
            case "Pesticide":
                {
                    landstate = LandState.Pesticide;
                    Pesticide.SetActive(true);
                    Already.SetActive(false);
                    Waste.SetActive(false);
                    harvest.SetActive(false);
                    // Runs after the state objects are switched, and shows the plant named by this
                    // plot's seed name.
                    PesticidePlantShow();
                }
                break;
            case "harvest":
                {
                    landstate = LandState.harvest;
                    harvest.SetActive(true);
                    Pesticide.SetActive(false);
                    Already.SetActive(false);
                    Waste.SetActive(false);
                    harvestPlantShow();
                }
                break;
            default:
                break;
        }
    }

    //从prefab中获取地图状态
    void GetLandStateByPrefab()
    {
        // Stays empty when LineNumber is outside 1 to 4, so the switch below falls to default and
        // nothing changes.
        string str=string.Empty;
        if (LineNumber == 1)
        {
            str = Camera.main.GetComponent<SceneData>().Scene1LandState;            
        }
        else if(LineNumber == 2)
        {
            str = Camera.main.GetComponent<SceneData>().Scene2LandState;
        }
        else if (LineNumber == 3)
        {
            str = Camera.main.GetComponent<SceneData>().Scene3LandState;
        }
        else if (LineNumber == 4)
        {
            str = Camera.main.GetComponent<SceneData>().Scene4LandState;
        }

        // Same mapping as in GetLandState; only the source of the string differs, so a new state
        // has to be added to both switches.
        switch (str)
        {
            case "Waste":
                {
                    landstate = LandState.Waste;
                    Waste.SetActive(true);
                    Already.SetActive(false);
                    Pesticide.SetActive(false);
                    harvest.SetActive(false);
                }
                break;
            case "Already":
                {
                    landstate = LandState.Already;
                    Already.SetActive(true);
                    Waste.SetActive(false);
                    Pesticide.SetActive(false);
                    harvest.SetActive(false);
                }
                break;
            case "Pesticide":
                {
                    landstate = LandState.Pesticide;
                    Pesticide.SetActive(true);
                    Already.SetActive(false);
                    Waste.SetActive(false);
                    harvest.SetActive(false);
                    PesticidePlantShow();
                }
                break;
            case "harvest":
                {
                    landstate = LandState.harvest;
                    harvest.SetActive(true);
                    Pesticide.SetActive(false);
                    Already.SetActive(false);
                    Waste.SetActive(false);
                    harvestPlantShow();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 洒农药场景的植物展示
    /// </summary>
    void PesticidePlantShow()
    {
        // Empty when LineNumber is outside 1 to 4, and then only a plant with an empty name could
        // match.
        string name = string.Empty;
        if (LineNumber == 1)
        {
            name = data.Scene1SeedName;
        }
        else if (LineNumber == 2)
        {
            name = data.Scene2SeedName;
        }
        else if(LineNumber==3)
        {
            name = data.Scene3SeedName;
        }
        else if (LineNumber == 4)
        {
            name = data.Scene4SeedName;
        }

        // Only switches matching plants on. The others keep their current active state, unlike
        // harvestPlantShow, which also switches the rest off.
        foreach (GameObject go in PesticidePlant)
        {
            if (go.name == name)
            {
                go.SetActive(true);
            }
        }
    }

    void harvestPlantShow()
    {
        string name = string.Empty;
        if (LineNumber == 1)
        {
            name = data.Scene1SeedName;
        }
        else if (LineNumber == 2)
        {
            name = data.Scene2SeedName;
        }
        else if (LineNumber == 3)
        {
            name = data.Scene3SeedName;
        }
        else if (LineNumber == 4)
        {
            name = data.Scene4SeedName;
        }
        // Only plants named like the seed stay active and all others are switched off, so if no
        // name matches, every harvest plant ends up hidden.
        foreach (GameObject go in harvestPlant)
        {
            if (go.name == name)
            {
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);
            }
        }
    }
}
