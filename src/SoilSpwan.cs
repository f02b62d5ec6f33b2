/*
 * Lays ploughed-soil prefabs behind the car while the plough is inside a ploughing zone, and
 * drives the plough's tilt tweens, dust particles and ploughing loop sound. Entering a SpwanSoil
 * marker starts the SpwanSoil coroutine. On every physics step, that coroutine places soil pieces
 * spaced along x and switches the car between slow ploughing limits and normal limits. A
 * StopSpwanSoil marker places a last piece, restores the limits cached in Start and stops the
 * coroutine. SoilGround triggers are handled separately, so the sound and dust play only while the
 * car moves right over soil.
 */
using UnityEngine;
using System.Collections;

public class SoilSpwan : MonoBehaviour {

    [SerializeField]
    private string Name2;
    [HideInInspector]
    public Transform SoilParent;
    private GameObject Soil2;
    [HideInInspector]
    public bool _IsOut;
    [HideInInspector]
    public GameObject go;
    [HideInInspector]
    public float MaxSpeed;
    public bool IsDrag=false;
    public TweenRotation[] GouTs;
    [HideInInspector]
    public ParticleSystem LandPs;
    [HideInInspector]
    public GameObject NowSoilLand;
    public bool IsLandLeftBorder = true;
    public SpriteRenderer AnRender;
    public bool PlayLidiAu = true;
    /// <summary>
    /// X of the SpwanSoil marker that started ploughing. Left of it the car drives at normal limits
    /// and no soil is laid.
    /// </summary>
    [HideInInspector]
    public float LeftSpwanSpoilXpos;
    public float SpwanDis = 1f;
    /// <summary>
    /// X of the last piece placed by the coroutine's distance checks. It starts 1 unit behind the
    /// plough, so the first check at distance 1 passes at once.
    /// </summary>
    private float Xdis;
    public AudioSource LidiAd;
    [HideInInspector]
    public float MaxForce;

    // Use this for initialization
    public void Start()
    {
        SoilParent = GameObject.Find("SoilParent").transform;
        // These must be read before anything changes the car's limits, because NormalSpeedAndForce
        // restores exactly these cached values.
        MaxSpeed = CarController._instance.MaxSpeed;
        MaxForce = CarController._instance.MaxForce;
        Soil2 = Camera.main.GetComponent<SceneData>().GetSoil(Name2);
        LandPs = GetComponentInChildren<ParticleSystem>();
        AnRender = GetComponent<SpriteRenderer>();
        Xdis = transform.position.x-1f;
        // Starting and stopping at once keeps a handle to the looping source, so PlayLidiAudio can
        // resume it later.
        LidiAd = App.MgrAudio.Play("tractor-plowing_loop", true, 1.000f, 1.000f);
        LidiAd.Stop();

    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "SpwanSoil")
        {
            LeftSpwanSpoilXpos = other.transform.position.x;
            other.gameObject.SetActive(false);
            AnRender.enabled = true;
            LandPs.Play();

            // go must be set here before the coroutine starts, because its second branch measures
            // the distance from go.transform.position.
            go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
            go.name = Soil2.name;
            go.transform.parent = SoilParent;
            GrowSeedSpeedAndForce();
            // Started by name so that the StopSpwanSoil branch can stop it with
            // StopCoroutine("SpwanSoil").
            StartCoroutine("SpwanSoil");
            DriverAnimation._instance.BeHappy();
        }

        if(other.tag=="StopSpwanSoil"&&!_IsOut)
        {
            if (NowSoilLand != null)
            {
               NowSoilLand.GetComponent<SoilLand>().farming=true;
            }
            _IsOut = true;
            GameObject endSoil = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
            endSoil.name = Soil2.name;
            endSoil.transform.parent = SoilParent;
            if (LandPs.isPlaying) LandPs.Stop();

            AnRender.enabled = false;
            NormalSpeedAndForce();
            App.MgrAudio.Play("tractor_speed_up", false, 1f, 1f);
            StopCoroutine("SpwanSoil");
            other.gameObject.SetActive(false);
            _IsOut = false;
            DriverAnimation._instance.BeHappy();
        }

        if (other.tag == "SoilGround")
        {
            NowSoilLand = other.gameObject;
        }
    }

    /// <summary>
    /// While the plough is over soil, the tilt tweens play forward. The loop sound and dust run
    /// only when the car moves right faster than 1 and the plough is past the land's LeftTriggerTs.
    /// Dust also needs the land's farming flag, which the StopSpwanSoil branch sets on the last
    /// soil entered.
    /// </summary>
    public void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "SoilGround")
        {

            TSPlayOrTsResver(true);
            if (CarController._instance.CarBody.velocity.x > 1)
            {
                
                if (transform.position.x > other.GetComponent<SoilLand>().LeftTriggerTs.position.x)
                {
                    PlayLidiAudio();
                    if(other.GetComponent<SoilLand>().farming)                  
                    if (LandPs.isStopped) LandPs.Play();              
                }
                else
                {
                    LandPs.Stop();
                    StopLidiAudio();
                }                   
            }
            else
            {
                LandPs.Stop();
                StopLidiAudio();
            }

        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "SoilGround")
        {
            StopLidiAudio();
            LandPs.Stop();
            TSPlayOrTsResver(false);
        }
    }

    /// <summary>
    /// AddSpeed starts true, so a plough that starts left of the marker plays no speed-up sound
    /// until it has first crossed to the right.
    /// </summary>
    public virtual IEnumerator SpwanSoil()
    {
        bool AddSpeed=true;
        GameObject soil=null;
        int i=0;
        while (true)
        {
            SpeedTranslate(ref AddSpeed);

            if (CarController._instance.carstate == CarState.DrafCar && !IsDrag
                && transform.position.x > LeftSpwanSpoilXpos)
            {
                if (CarController._instance.CarBody.velocity.x > 0.05f)
                {
                    
                    // This check makes the spacing: with SpwanDis 1 and Xdis 3.0, no piece is laid
                    // until x reaches 4.0, and that piece makes Xdis 4.0.
                    if (transform.position.x - Xdis >= SpwanDis)
                    {
                        
                        soil = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
                        soil.name = Soil2.name;
                        soil.transform.parent = SoilParent;
                        Xdis = soil.transform.position.x;
                    }

                } else if (CarController._instance.CarBody.velocity.x <= 0.05f)
                {
                    if (transform.position.x - Xdis >= 0f)
                    {
                        soil = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
                        soil.name = Soil2.name;
                        soil.transform.parent = SoilParent;
                        Xdis = soil.transform.position.x;
                        i++;
                    }
                    transform.GetComponent<SpriteRenderer>().enabled = false;
                    IsDrag = true;
                    if(LandPs.isPlaying) LandPs.Stop();
                }
            }
            else if (CarController._instance.carstate != CarState.DrafCar
                && transform.position.x > LeftSpwanSpoilXpos)
            {
                if (CarController._instance.carstate == CarState.NoDrafCar)
                {
                    if (LandPs.isPlaying) LandPs.Stop();
                }

                if (IsDrag && soil != null)
                {
                    soil.transform.parent = SoilParent;
                }
        
                // Forward faster than 0.5 past the last piece clears the drag state and resets the
                // reverse counter i. The plough shows again only once it is no more than 0.02
                // behind go.
                if (CarController._instance.CarBody.velocity.x > 0.5f)
                {
                    if (LandPs.isStopped) LandPs.Play();
                    if ((transform.position.x - Xdis) > 0)
                    {
                        IsLandLeftBorder = true;
                        IsDrag = false;
                        i = 0;
                        if ((transform.position.x - go.transform.position.x) >= -0.02f)
                        {
                            AnRender.enabled = true;
                        }
                    }

                }
                else
                {
                    if (CarController._instance.CarBody.velocity.x < -0.5f)
                    {
                        // i limits the reverse case to one placed piece until forward motion
                        // resets it.
                        if (i < 1)
                        {
                            go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
                            go.name = Soil2.name;
                            go.transform.parent = SoilParent;
                            i++;
                        }
                        AnRender.enabled = false;
                    }
                    if (LandPs.isPlaying) LandPs.Stop();
                }


                if ((transform.position.x - go.transform.position.x) >= SpwanDis 
                    && !IsDrag)
                {
                    if (LandPs.isStopped) LandPs.Play();
                    go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
                    go.name = Soil2.name;
                    go.transform.parent = SoilParent;
                        
                }
            }
            else
            {
                // Left of the marker, one piece is laid at the border the first time the plough is
                // still visible. IsLandLeftBorder is re-armed when the plough later moves forward
                // past the last piece.
                if (IsLandLeftBorder && AnRender.enabled)
                {
                    go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
                    go.transform.parent = SoilParent;
                    IsLandLeftBorder = false;
                }
                if (LandPs.isPlaying) LandPs.Stop();
                if (CarController._instance.CarBody.velocity.x < 0)
                {
                    AnRender.enabled = false;
                }
            }
            // Waiting for each physics step keeps the spacing checks in step with the car's
            // rigidbody motion.
            yield return new WaitForFixedUpdate();
        }

    }

    /// <summary>
    /// With no argument this plays the tweens in reverse, lifting the plough.
    /// </summary>
    public void TSPlayOrTsResver(bool IsPlay=false)
    {
        if(IsPlay)
        {
            for (int i = 0; i < GouTs.Length; i++)
            {
                GouTs[i].PlayForward();
            }
        }
        else
        {
            for (int i = 0; i < GouTs.Length; i++)
            {
                GouTs[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Left of the marker, the normal limits are restored and the speed-up sound plays once per
    /// crossing. On the right, AudioControl is cleared and the slow ploughing limits are applied on
    /// every step.
    /// </summary>
    private void SpeedTranslate(ref bool AudioControl)
    {
        if (transform.position.x < LeftSpwanSpoilXpos)
        {
            NormalSpeedAndForce();
            if (!AudioControl)
            {
                
                App.MgrAudio.MultPlay("tractor_speed_up", 1f, 1f);
                AudioControl = true;
            }
        }
        else
        {
            AudioControl = false;
            GrowSeedSpeedAndForce();
        }
    }

    private void GrowSeedSpeedAndForce()
    {
        // Fixed ploughing limits, a force of 25 and a speed of 4, replace the car's own values
        // until NormalSpeedAndForce runs.
        CarController._instance.MaxForce = 25;
        CarController._instance.MaxSpeed = 4;
    }

    private void NormalSpeedAndForce()
    {
        CarController._instance.MaxForce = MaxForce;
        CarController._instance.MaxSpeed = MaxSpeed;
    }

    /// <summary>
    /// PlayLidiAu guards against restarting the loop on every OnTriggerStay2D call. StopLidiAudio
    /// re-arms it.
    /// </summary>
    public void PlayLidiAudio()
    {
        if(PlayLidiAu)
        {
            LidiAd.Play();
            PlayLidiAu = false;
        }       
    }

    public void StopLidiAudio()
    {
        LidiAd.Stop();
        PlayLidiAu = true;
    }
        
}
