/*
 * Rebuilds a farm scene's soil from saved progress on start, and when the car reaches this trigger
 * it plays a victory overlay, moves the saved land state on a stage and goes back to the scene
 * selector. Progress is kept on the SceneData component of the main camera, in one field per scene
 * chosen by SceneNumber "1" to "4". Start calls LandType, which reads App.MgrData.landState to
 * decide which soil, pesticide and harvest prefabs to create. OnTriggerEnter2D then records the
 * next stage: Waste becomes Already, Already becomes Pesticide and harvest becomes Waste. For the
 * last two stages, Text mode hands the saving to CamereaTest instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoilParentPosRecord : MonoBehaviour {

    public GameObject LiDiVictory;
    public GameObject Cultivate;
    public GameObject GetVictory;
    /// <summary>
    /// Set once a finish has been handled, so the car touching the trigger again cannot replay the
    /// victory or write the state twice.
    /// </summary>
    private bool IsRecored = false;
    public GameObject[] harvestLand;
    public GameObject Starts;
    public enum RecoreMode { PlayerPrefabs,Text}
    /// <summary>
    /// With Text, the Already and harvest finishes save through CamereaTest.WriteLandState instead
    /// of the SceneData fields. The Waste finish always writes SceneData whatever the mode.
    /// </summary>
    public RecoreMode recoremodel=RecoreMode.Text;
    /// <summary>
    /// Picks which of the four per-scene SceneData fields this object reads and writes. Any value
    /// other than "1" to "4" matches no branch, so nothing is loaded or recorded.
    /// </summary>
    public string SceneNumber = "1";
    public GameObject GroundFill;
    public GameObject RedLand;
    public GameObject BlueLand;
    public GameObject PurpleSoilLand;
    public GameObject OrangeLand;
    public GameObject GreenLand;
    /// <summary>
    /// Filled in step with _SoilPosInfoList by NameValueToList, so index i of both lists describes
    /// the same soil piece.
    /// </summary>
    private List<string> _SoilNameInfoList = new List<string>();
    //记录土地位置
    private List<Vector3> _SoilPosInfoList = new List<Vector3>();

    /// <summary>
    /// Created by exact name match against the scene's saved seed name in
    /// LoadPesticideLandByPrefab.
    /// </summary>
    public GameObject[] PasteicLand;
    /// <summary>
    /// Matched by substring against the saved seed name in LoadHarvestLandByPrefab, so more than
    /// one prefab can be created.
    /// </summary>
    public GameObject[] HarvestLand;

    void Start()
    {
        LandType();
    }

    /// <summary>
    /// Only an object whose name contains "Car" ends the level. After the state checks, the driver
    /// animation's BeHappy runs on every such entry that gets past the guards.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (IsRecored) return;

        if (!other.name.Contains("Car")) return;


        // Turns off the Home collider so that leaving the field cannot also trigger it while the
        // victory plays.
        GameObject.Find("Home").GetComponent<Collider2D>().enabled = false;
        CarController._instance.CarStop();
        App.MgrAudio.Play("tractor_off", false, 1f, 1f);
        App.MgrAudio.Play("end_cheers", false, 1f, 1f);
        // The state is read from App.MgrData and is not changed here, so only the branch for the
        // current stage normally runs.
        if (App.MgrData.landState == LandState.Waste)
        {
            StartCoroutine(LidiVictory());
            // Saves which coloured soil the chosen plough made, so LoadSoilByPrefab can rebuild
            // the same colour on the next visit.
            RecordLandInfoByPrefabs();
            if (SceneNumber == "1")
                Camera.main.GetComponent<SceneData>().Scene1LandState = LandState.Already.ToString();
            else if (SceneNumber == "2")
                Camera.main.GetComponent<SceneData>().Scene2LandState = LandState.Already.ToString();
            else if (SceneNumber == "3")
                Camera.main.GetComponent<SceneData>().Scene3LandState = LandState.Already.ToString();
            else if (SceneNumber == "4")
                Camera.main.GetComponent<SceneData>().Scene4LandState = LandState.Already.ToString();
            IsRecored = true;
        }

        if (App.MgrData.landState == LandState.Already)
        {
            CarController._instance.CarStop();
            StartCoroutine(CultivateVictory());
            if (recoremodel == RecoreMode.Text)
            {
                CamereaTest._instance.WriteLandState();
            }
                
            else if (SceneNumber == "1")
                Camera.main.GetComponent<SceneData>().Scene1LandState = LandState.Pesticide.ToString();
            else if (SceneNumber == "2")
                Camera.main.GetComponent<SceneData>().Scene2LandState = LandState.Pesticide.ToString();
            else if (SceneNumber == "3")
                Camera.main.GetComponent<SceneData>().Scene3LandState = LandState.Pesticide.ToString();
            else if (SceneNumber == "4")
                Camera.main.GetComponent<SceneData>().Scene4LandState = LandState.Pesticide.ToString();
            IsRecored = true;
        }
        if (App.MgrData.landState == LandState.harvest)
        {
            StartCoroutine(getVictory());
            if (recoremodel == RecoreMode.Text)
            {
                CamereaTest._instance.WriteLandState();
            }       
            else if (SceneNumber == "1")
                Camera.main.GetComponent<SceneData>().Scene1LandState = LandState.Waste.ToString();
            else if (SceneNumber == "2")
                Camera.main.GetComponent<SceneData>().Scene2LandState = LandState.Waste.ToString();
            else if (SceneNumber == "3")
                Camera.main.GetComponent<SceneData>().Scene3LandState = LandState.Waste.ToString();
            else if (SceneNumber == "4")
                Camera.main.GetComponent<SceneData>().Scene4LandState = LandState.Waste.ToString();
            IsRecored = true;
        }
        // Runs even when no state branch matched, so the driver still reacts.
        DriverAnimation._instance.BeHappy();
    }

    /// <summary>
    /// Maps the selected plough tool name to a soil prefab name. An unknown tool records nothing,
    /// which leaves the scene's earlier land name in place.
    /// </summary>
    void RecordLandInfoByPrefabs()
    {
        switch (App.MgrData.ToolName)
        {
            case "犁工具1":RecordPrefabs("RedSoilLand");break;
            case "犁工具2": RecordPrefabs("PurpleSoilLand"); break;
            case "犁工具3": RecordPrefabs("BlueSoilLand"); break;
            case "犁工具4": RecordPrefabs("GreenSoilLand"); break;
            case "犁工具5": RecordPrefabs("OrangeSoilLand"); break;
                default:break;
        }
    }

    /// <summary>
    /// Writes the name into the land-name field for this SceneNumber only.
    /// </summary>
    void RecordPrefabs(string fabName)
    {
        if (SceneNumber == "1") Camera.main.GetComponent<SceneData>().Scene1LandName = fabName;
        else if (SceneNumber == "2") Camera.main.GetComponent<SceneData>().Scene2LandName = fabName;
        else if (SceneNumber == "3") Camera.main.GetComponent<SceneData>().Scene3LandName = fabName;
        else if (SceneNumber == "4") Camera.main.GetComponent<SceneData>().Scene4LandName = fabName;
    }


    /// <summary>
    /// Creates at most one coloured soil prefab for the current scene. The saved name is tested for
    /// "Red", "Purple", "Blue", "Orange" and then "Green", and the first match wins. For example,
    /// "PurpleSoilLand" from RecordLandInfoByPrefabs fails the "Red" test, passes the "Purple"
    /// test, and creates PurpleSoilLand. A name with none of these words creates nothing.
    /// </summary>
    void LoadSoilByPrefab()
    {
        if (SceneNumber == "1")
        {
            if (Camera.main.GetComponent<SceneData>().Scene1LandName.Contains("Red")) Instantiate(RedLand);
            else if (Camera.main.GetComponent<SceneData>().Scene1LandName.Contains("Purple")) Instantiate(PurpleSoilLand);
            else if (Camera.main.GetComponent<SceneData>().Scene1LandName.Contains("Blue")) Instantiate(BlueLand);
            else if (Camera.main.GetComponent<SceneData>().Scene1LandName.Contains("Orange")) Instantiate(OrangeLand);
            else if (Camera.main.GetComponent<SceneData>().Scene1LandName.Contains("Green")) Instantiate(GreenLand);
        }
        else if (SceneNumber == "2")
        {
            if (Camera.main.GetComponent<SceneData>().Scene2LandName.Contains("Red")) Instantiate(RedLand);
            else if (Camera.main.GetComponent<SceneData>().Scene2LandName.Contains("Purple")) Instantiate(PurpleSoilLand);
            else if (Camera.main.GetComponent<SceneData>().Scene2LandName.Contains("Blue")) Instantiate(BlueLand);
            else if (Camera.main.GetComponent<SceneData>().Scene2LandName.Contains("Orange")) Instantiate(OrangeLand);
            else if (Camera.main.GetComponent<SceneData>().Scene2LandName.Contains("Green")) Instantiate(GreenLand);
        }
        else if (SceneNumber == "3")
        {
            if (Camera.main.GetComponent<SceneData>().Scene3LandName.Contains("Red")) Instantiate(RedLand);
            else if (Camera.main.GetComponent<SceneData>().Scene3LandName.Contains("Purple")) Instantiate(PurpleSoilLand);
            else if (Camera.main.GetComponent<SceneData>().Scene3LandName.Contains("Blue")) Instantiate(BlueLand);
            else if (Camera.main.GetComponent<SceneData>().Scene3LandName.Contains("Orange")) Instantiate(OrangeLand);
            else if (Camera.main.GetComponent<SceneData>().Scene3LandName.Contains("Green")) Instantiate(GreenLand);
        }

        if (SceneNumber == "4")
        {
            if (Camera.main.GetComponent<SceneData>().Scene4LandName.Contains("Red")) Instantiate(RedLand);
            else if (Camera.main.GetComponent<SceneData>().Scene4LandName.Contains("Purple")) Instantiate(PurpleSoilLand);
            else if (Camera.main.GetComponent<SceneData>().Scene4LandName.Contains("Blue")) Instantiate(BlueLand);
            else if (Camera.main.GetComponent<SceneData>().Scene4LandName.Contains("Orange")) Instantiate(OrangeLand);
            else if (Camera.main.GetComponent<SceneData>().Scene4LandName.Contains("Green")) Instantiate(GreenLand);
        }

    }




    /// <summary>
    /// Creates every PasteicLand prefab whose name equals the scene's saved seed name exactly. If
    /// no prefab matches, nothing appears.
    /// </summary>
    void LoadPesticideLandByPrefab()
    {
        if (SceneNumber == "1")
        {
            for (int i = 0; i < PasteicLand.Length; i++)
            {
                if (PasteicLand[i].name == Camera.main.GetComponent<SceneData>().Scene1SeedName)
                {
                    Instantiate(PasteicLand[i]);
                }
            }
        }
        else if (SceneNumber == "2")
        {
            for (int i = 0; i < PasteicLand.Length; i++)
            {
                if (PasteicLand[i].name == Camera.main.GetComponent<SceneData>().Scene2SeedName)
                {
                    Instantiate(PasteicLand[i]);
                }
            }
        }
        else if (SceneNumber == "3")
        {
            for (int i = 0; i < PasteicLand.Length; i++)
            {
                if (PasteicLand[i].name == Camera.main.GetComponent<SceneData>().Scene3SeedName)
                {
                    Instantiate(PasteicLand[i]);
                }
            }
        }
        else if (SceneNumber == "4")
        {
            for (int i = 0; i < PasteicLand.Length; i++)
            {
                if (PasteicLand[i].name == Camera.main.GetComponent<SceneData>().Scene4SeedName)
                {
                    Instantiate(PasteicLand[i]);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the pesticide loader, this uses Contains. Every HarvestLand prefab whose name
    /// includes the saved seed name is created.
    /// </summary>
    void LoadHarvestLandByPrefab()
    {
        if (SceneNumber == "1")
        {
            for (int i = 0; i < HarvestLand.Length; i++)
            {
                if (HarvestLand[i].name.Contains(Camera.main.GetComponent<SceneData>().Scene1SeedName))
                {
                    Instantiate(HarvestLand[i]);
                }
            }
        }
        else if (SceneNumber == "2")
        {
            for (int i = 0; i < HarvestLand.Length; i++)
            {
                if (HarvestLand[i].name.Contains(Camera.main.GetComponent<SceneData>().Scene2SeedName))
                {
                    Instantiate(HarvestLand[i]);
                }
            }
        }
        else if (SceneNumber == "3")
        {
            for (int i = 0; i < HarvestLand.Length; i++)
            {
                if (HarvestLand[i].name.Contains(Camera.main.GetComponent<SceneData>().Scene3SeedName))
                {
                    Instantiate(HarvestLand[i]);
                }
            }
        }
        else if (SceneNumber == "4")
        {
            for (int i = 0; i < HarvestLand.Length; i++)
            {
                if (HarvestLand[i].name.Contains(Camera.main.GetComponent<SceneData>().Scene4SeedName))
                {
                    Instantiate(HarvestLand[i]);
                }
            }
        }
    }

    /// <summary>
    /// Parses positions written as "x,y" into Vector3 values with z set to 0, so "1.5,-2" gives
    /// (1.5, -2, 0). PosInfo must have at least as many entries as NameInfo. Each entry needs a
    /// comma, and float.Parse follows the current culture's decimal separator and throws on
    /// malformed text.
    /// </summary>
    void NameValueToList(string[] NameInfo,string[] PosInfo)
    {
        for (int i = 0; i < NameInfo.Length; i++)
        {
            _SoilNameInfoList.Add(NameInfo[i]);
            string[] xy = PosInfo[i].Split(',');
            float xpos = float.Parse(xy[0]);
            float ypos = float.Parse(xy[1]);
            Vector3 pos = new Vector3(xpos, ypos, 0);
            _SoilPosInfoList.Add(pos);
        }
    }

    /// <summary>
    /// Resources.Load returns null when nothing exists at "Soil/name", and the as-cast also gives
    /// null if the asset is not a GameObject.
    /// </summary>
    GameObject LoadSource(string name)
    {
        return Resources.Load("Soil/" + name) as GameObject;
    }


    /// <summary>
    /// Rebuilds the field for the saved stage. Already shows the ground fill and the coloured soil.
    /// Pesticide adds the seeded land and the Starts prefab. Harvest adds crops and the harvest
    /// objects. Waste and any other state create nothing, leaving the bare field.
    /// </summary>
    void LandType()
    {
        switch (App.MgrData.landState)
        {
            case LandState.Already:
                GroundFill.SetActive(true);
                LoadSoilByPrefab();
                break;
            case LandState.Pesticide:
                LoadPesticideLandByPrefab();
                LoadSoilByPrefab();
                Instantiate(Starts);
                break;
            case LandState.harvest:
                // In the harvest stage, moves this finish trigger 5 units left, so the car reaches
                // it at a different point than in the other stages.
                transform.position += new Vector3(-5, 0, 0);
                LoadSoilByPrefab();
                LoadHarvestLandByPrefab();
                for (int i = 0; i < harvestLand.Length; i++)
                {
                    harvestLand[i].SetActive(true);
                }
                GroundFill.SetActive(true);
                break;
            default:break;
        }
    }

    /// <summary>
    /// Chooses the crop prefab under "SceneSeedLand/" from the PlayerPrefs key "SeedLandName" plus
    /// SceneNumber. An unsaved key or unknown crop creates nothing.
    /// </summary>
    void LoadPestSeedLand() //设置收获过的土地农作物
    {

        switch (PlayerPrefs.GetString("SeedLandName" + SceneNumber))
        {
            case "Corn": Instantiate(Resources.Load("SceneSeedLand/Corn"));break;
            case "Wheat": Instantiate(Resources.Load("SceneSeedLand/Wheat")); break;
            case "Carrot": Instantiate(Resources.Load("SceneSeedLand/Carrot")); break;
            case "Chili": Instantiate(Resources.Load("SceneSeedLand/Chili")); break;
            case "Saccharum": Instantiate(Resources.Load("SceneSeedLand/Saccharum")); break;
            case "Cotton": Instantiate(Resources.Load("SceneSeedLand/Cotton")); break;
            case "Soybean": Instantiate(Resources.Load("SceneSeedLand/Soybean")); break;
            case "Sunflower": Instantiate(Resources.Load("SceneSeedLand/Sunflower")); break;
            default:break;
        }
    }

    /// <summary>
    /// Uses the same PlayerPrefs key as LoadPestSeedLand, but loads the matching prefab from
    /// "Prefab/OldSeed/".
    /// </summary>
    void LoadHarvestLand() //设置收获过的土地上的老农作物
    {

        switch (PlayerPrefs.GetString("SeedLandName" + SceneNumber))
        {
            case "Corn": Instantiate(Resources.Load("Prefab/OldSeed/OldCorn"));break;
            case "Wheat":Instantiate(Resources.Load("Prefab/OldSeed/OldWheat"));break;
            case "Carrot": Instantiate(Resources.Load("Prefab/OldSeed/OldCarrot")); break;
            case "Chili": Instantiate(Resources.Load("Prefab/OldSeed/OldChili")); break;
            case "Cotton": Instantiate(Resources.Load("Prefab/OldSeed/OldCotton")); break;
            case "Saccharum": Instantiate(Resources.Load("Prefab/OldSeed/OldSaccharum")); break;
            case "Soybean": Instantiate(Resources.Load("Prefab/OldSeed/OldSoybean")); break;
            case "Sunflower": Instantiate(Resources.Load("Prefab/OldSeed/OldSunflower")); break;
            default:break;
        }
    }

    /// <summary>
    /// All three victory coroutines share this pattern: create the overlay, attach it to the
    /// camera, wait for its delay, then fade-load SelectScene. Because the overlay is parented to
    /// the camera, it follows the view; a local z of 10 places it in front of the camera.
    /// </summary>
    IEnumerator LidiVictory()
    {
        GameObject go = Instantiate(LiDiVictory, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = Camera.main.transform;
        go.transform.localPosition = new Vector3(0, 0.25f, 10);
        // The wait, 6.1 seconds here, 4.7 for cultivate and 4.5 for harvest, sets how long the
        // overlay stays on screen before the scene change.
        yield return new WaitForSeconds(6.1f);
        App.MgrLevel.Load("SelectScene", 0.5f, LoadType.LoadingCacheStreamFadeAsync);
    }

    IEnumerator CultivateVictory()
    {
        GameObject go = Instantiate(Cultivate, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = Camera.main.transform;
        go.transform.localPosition = new Vector3(0, 0, 10);
        yield return new WaitForSeconds(4.7f);
        App.MgrLevel.Load("SelectScene", 0.5f, LoadType.LoadingCacheStreamFadeAsync);
    }

    IEnumerator getVictory()
    {
        GameObject go = Instantiate(GetVictory, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = Camera.main.transform;
        go.transform.localPosition = new Vector3(0, 0, 10);
        yield return new WaitForSeconds(4.5f);
        App.MgrLevel.Load("SelectScene", 0.5f, LoadType.LoadingCacheStreamFadeAsync);
    }
}
