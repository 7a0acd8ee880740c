/*
 * Runs the driving scene. Start reads PlayerPrefs keys for skybox, task number, free mode and
 * vehicle, keeps one level object and one vehicle, destroys the rest, and turns on the objective
 * targets the chosen LevelInfoRickShaw asks for. UI buttons call the public methods to switch
 * controls, pause, resume, restart, advance or go home. On completion, MangingStars and
 * FinalGameComplete turn the remaining targets into stars, coins and an unlocked level, all saved
 * in PlayerPrefs. End and pause screens slow Time.timeScale to near zero, and each scene-leaving
 * button sets it back to 1 before loading.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TruckGamePlay : MonoBehaviour
{
    /// <summary>
    /// When true, the next ShowLights call turns the lights on; each call flips it.
    /// </summary>
    public bool SirenFlage;
    public GameObject[] TLevels;
    /// <summary>
    /// Index into both TLevels and Levels, loaded from the "SelectedTask" key.
    /// </summary>
    public int LevelNo;
    public int coins;
    /// <summary>
    /// Loaded and possibly incremented in FinalGameComplete; NextClick writes whatever value it
    /// holds back to "lockFrom".
    /// </summary>
    private int lockFrom;
    public GameObject[] RickShaws;
    public GameObject SelectedRickShaw;
    public LevelInfoRickShaw[] Levels;
    public LevelInfoRickShaw SelectedLevelInfo;
    public GameObject GameCompleteController;
    public GameObject GameOverController;
    public Text ObjectiveText;
    public Text MainObjectiveText;
    public GameObject PausedController;
    public GameObject BustedController;
    public GameObject OutOfFuelController;
    public GameObject TimesUpController;
    public bool isRickShawDriveModeEnabled;
    public GameObject BlackOut;
    public AudioListener aListener;
    public SoundController GameSounds;
    public GameObject loading;
    public bool isArrowControll;
    public GameObject ArrowIcon;
    public GameObject SteeringIcon;
    public GameObject Arrow;
    public GameObject Steering;
    /// <summary>
    /// Set to the child count of the selected asset group; MangingStars divides currenttarget by
    /// it.
    /// </summary>
    public int maxtarget;
    /// <summary>
    /// Counts down from maxtarget in ResetTarget.
    /// </summary>
    public int currenttarget;
    public Text TargetText;
    public int earnedCoinCount;
    public int addnum;
    public Text EarnedCoinText;
    private GameObject SelectedAssets;
    public GameObject targetController;
    public GameObject[] assetsIcon;
    public GameObject fLevelTCollider;
    public GameObject gameCompleteStars;
    public GameObject TimeObj;
    public GameObject GameDriveControlls;
    public GameObject cameraSelection;
    public GameObject AutoPassenger;
    public bool isCargoAuto;
    public bool isFreeMode;
    public GameObject timerControler;
    public GameObject pakingController;
    public GameObject HelpTextController;
    public GameObject ObjectTarget;
    public GameObject PhotoTarget;
    public GameObject CheckPointTarget;
    public GameObject flash;
    public GameObject RateUsDlg;
    /// <summary>
    /// Free-mode spawn points; InitFreeModeRickShaw picks from indices 0 to 9, so ten entries are
    /// needed.
    /// </summary>
    public GameObject[] FreePositions;
    public GameObject help;
    public Material Forest;
    public Material SunSet;
    public Material Mountain;
    public GameObject SoundOnOff;
    public int Count;
    public GameObject SoundImage;
    /// <summary>
    /// Set in MangingStars and read by FinalGameComplete to decide how many star icons to show.
    /// </summary>
    public int newStar;

    public TruckGamePlay()
    {
        SirenFlage = true;
    }

    public virtual void Start()
    {
        Debug.Log("jungle value is" + PlayerPrefs.GetInt("Jungle"));

        // Values 0, 1 and 2 choose the Forest, SunSet and Mountain skyboxes; any other value
        // leaves the scene's skybox as it is.
        if (PlayerPrefs.GetInt("Jungle") == 0)

            RenderSettings.skybox = Forest;
        else if (PlayerPrefs.GetInt("Jungle") == 1)

            RenderSettings.skybox = SunSet;

        else if (PlayerPrefs.GetInt("Jungle") == 2)

            RenderSettings.skybox = Mountain;

        flash.SetActive(false);
        help.SetActive(false);

        LevelNo = PlayerPrefs.GetInt("SelectedTask");
        Debug.Log("Selected task" + LevelNo);

        if (PlayerPrefs.GetInt("FreeMode") == 1)
            isFreeMode = true;
        else
            isFreeMode = false;

        earnedCoinCount = 0;
        loading.SetActive(false);
        // Provisional only: InitRickShaw sets isCargoAuto again from the same key.
        if (PlayerPrefs.GetInt("SelectedBus") == 1)
            isCargoAuto = true;
        else
            isCargoAuto = false;

        // The flag starts in arrow mode with both control sets hidden, so the first ControllSwitch
        // shows Steering.
        isArrowControll = true;
        Arrow.SetActive(false);
        Steering.SetActive(false);
        ArrowIcon.SetActive(true);
        SteeringIcon.SetActive(false);
        if (targetController)
            targetController.SetActive(false);

        // The first-level collider is active only on level 0.
        if (fLevelTCollider)
        {
            fLevelTCollider.SetActive(false);
            if (LevelNo == 0)
                fLevelTCollider.SetActive(true);
        }

        InitValues();
        HelpTextController.SetActive(true);
        Debug.Log("Rickshaw Selected befor int" + PlayerPrefs.GetInt("SelectedBus"));

        // In level mode InitLevels runs before InitRickShaw because InitRickShaw reads
        // SelectedLevelInfo.RickShawPosition.
        if (isFreeMode)
        {
            Debug.Log("Free Mode");
            InitRickShaw();
            InitFreeModeRickShaw();
            timerControler.SetActive(false);
            pakingController.SetActive(false);
        }
        else
        {
            InitLevels();
            InitRickShaw();
            timerControler.SetActive(false);
            pakingController.SetActive(false);
        }

        // inithelp rechecks the key because CameraSwitch may set it during the 10 s delay.
        if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
            Invoke("inithelp", 10.0f);

        SetRain();
    }

    public virtual void SetRain()
    {
        // Both branches only log; no rain is changed here.
        if (PlayerPrefs.GetInt("RainSet") == 1)
        {
            Debug.Log("Rain Going to Set");
        }
        else
        {
            Debug.Log("Rain not set because of envionment");
        }
    }

    public virtual void inithelp()
    {
        if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
            help.SetActive(true);
    }

    /// <summary>
    /// Awake runs before Start, so all three targets are hidden before InitLevels turns on the ones
    /// the level needs.
    /// </summary>
    public virtual void Awake()
    {
        InitJeep();
    }

    public virtual void InitJeep()
    {
        ObjectTarget.SetActive(false);
        PhotoTarget.SetActive(false);
        CheckPointTarget.SetActive(false);
    }

    /// <summary>
    /// By the time Start calls this, InitRickShaw has already kept only the selected vehicle. This
    /// pass moves it to a random free spawn point and, for a non-cargo vehicle, hides its first
    /// three children.
    /// </summary>
    public virtual void InitFreeModeRickShaw()
    {
        for (int i = 0; i < RickShaws.Length; i++)
        {
            int index = PlayerPrefs.GetInt("SelectedBus");
            Debug.Log("selected bus from share prefrences" + PlayerPrefs.GetInt("SelectedBus"));

            if (i == index)
            {
                RickShaws[i].SetActive(true);
                SelectedRickShaw = RickShaws[i];
                // The integer Range excludes its upper bound, giving 0 to 9.
                int positionIndex = UnityEngine.Random.Range(0, 10);
                SelectedRickShaw.transform.position = FreePositions[positionIndex].transform.position;
                SelectedRickShaw.transform.rotation = FreePositions[positionIndex].transform.rotation;
                if (!isCargoAuto)
                {

                    // AutoPassenger ends up holding child 2.
                    for (int a = 0; a < 3; a++)
                    {
                        AutoPassenger = SelectedRickShaw.transform.GetChild(a).gameObject;
                        AutoPassenger.SetActive(false);
                    }
                }
            }
            else
            {
                UnityEngine.Object.Destroy(RickShaws[i]);
                RickShaws[i] = null;
            }
        }
    }

    public virtual void  InitCameraSel()
    {
        // Sends the vehicle transform to a SelectedCamera method on cameraSelection.
        cameraSelection.SendMessage("SelectedCamera", SelectedRickShaw.transform);
    }

    /// <summary>
    /// This method and the two below pass input to the vehicle by message, so SelectedRickShaw must
    /// already be set by InitRickShaw.
    /// </summary>
    public virtual void TgleGear()
    {
        SelectedRickShaw.SendMessage("ToggleGear");
    }

    public virtual void RacePressed()
    {
        SelectedRickShaw.SendMessage("RaceDidPressed");
    }

    public virtual void RaceUnPressed()
    {
        SelectedRickShaw.SendMessage("RaceDidUnPressed");
    }

    /// <summary>
    /// Only dismisses the first-time help; any nonzero "firsttimeHelp" stops it from showing again.
    /// </summary>
    public virtual void CameraSwitch()
    {
        if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
            {
                help.SetActive(false);
                PlayerPrefs.SetInt("firsttimeHelp", 11);
            }
    }

    /// <summary>
    /// Toggles between the two control sets; the visible icon always names the mode not in use.
    /// </summary>
    public virtual void ControllSwitch()
    {
        if (!isArrowControll)
        {
            Arrow.SetActive(true);
            Steering.SetActive(false);
            ArrowIcon.SetActive(false);
            SteeringIcon.SetActive(true);
            isArrowControll = true;
        }
        else
        {
            Arrow.SetActive(false);
            Steering.SetActive(true);
            ArrowIcon.SetActive(true);
            SteeringIcon.SetActive(false);
            isArrowControll = false;
        }
    }

    /// <summary>
    /// Child 0 of the vehicle holds the asset groups. Only the group at
    /// SelectedLevelInfo.selectedAssetsIndex and its matching icon are shown, so assetsIcon needs
    /// an entry for every group.
    /// </summary>
    public virtual void initRickShawAssets()
    {
        GameObject assetsGameObject = SelectedRickShaw.transform.GetChild(0).gameObject;

        int assetsCount = assetsGameObject.transform.GetChildCount();

        for (int i = 0; i < assetsCount; i++)
        {
            if (i == SelectedLevelInfo.selectedAssetsIndex)
            {
                assetsGameObject.transform.GetChild(i).gameObject.SetActive(true);
                SelectedAssets = assetsGameObject.transform.GetChild(i).gameObject;
                assetsIcon[i].SetActive(true);
            }
            else
            {
                assetsGameObject.transform.GetChild(i).gameObject.SetActive(false);
                assetsIcon[i].SetActive(false);
            }
        }

        if (SelectedAssets)
        {
            // A selected group with 4 children shows "4 / 4".
            maxtarget = SelectedAssets.transform.GetChildCount();
            currenttarget = maxtarget;
            TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
        }

        if (!isCargoAuto)
            targetController.SetActive(false);
    }

    /// <summary>
    /// With maxtarget 4, the fourth call shows "0 / 4" and ends the game through GameOver.
    /// </summary>
    public virtual void ResetTarget()
    {
        currenttarget--;
        if (currenttarget > 0)
        {
            TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
        }
        else
        {
            TargetText.text = currenttarget.ToString() + " / " + maxtarget.ToString();
            GameOver();
        }
    }

    public virtual void SelectingVehicle(int index)
    {
    }

    /// <summary>
    /// Keeps only the vehicle at the "SelectedBus" index: index 0 is the non-cargo vehicle and any
    /// other index is cargo. Every other entry is destroyed and nulled. If the index matches no
    /// entry, SelectedRickShaw stays unset.
    /// </summary>
    public virtual void InitRickShaw()
    {
        for (int i = 0; i < RickShaws.Length; i++)
        {
            int index = PlayerPrefs.GetInt("SelectedBus");
            Debug.Log("Rickshaw selected from share pref" + PlayerPrefs.GetInt("SelectedBus"));

            if (i == index)
            {
                if (i == 0)
                    isCargoAuto = false;
                else
                    isCargoAuto = true;
                RickShaws[i].SetActive(true);
                SelectedRickShaw = RickShaws[i];
                SelectedRickShaw.gameObject.SetActive(true);
                if (!isFreeMode)
                {
                    // In level mode the vehicle starts at the level's RickShawPosition.
                    SelectedRickShaw.transform.position = SelectedLevelInfo.RickShawPosition.transform.position;
                    SelectedRickShaw.transform.rotation = SelectedLevelInfo.RickShawPosition.transform.rotation;
                }
            }
            else
            {
                UnityEngine.Object.Destroy(RickShaws[i]);
                RickShaws[i] = null;
            }
        }
    }

    public virtual void DisSelectingVehicle()
    {
        // Calls Stoppingehicle every 0.1 s, starting after 0.1 s.
        InvokeRepeating("Stoppingehicle", 0.1f, 0.1f);
    }

    public virtual void Stoppingehicle()
    {
    }

    /// <summary>
    /// Hides every result panel so only the one a later event turns on is visible.
    /// </summary>
    public virtual void InitValues()
    {
        TimesUpController.SetActive(false);
        OutOfFuelController.SetActive(false);
        GameOverController.SetActive(false);
        GameCompleteController.SetActive(false);
        PausedController.SetActive(false);
        isRickShawDriveModeEnabled = false;
    }

    /// <summary>
    /// Keeps TLevels[LevelNo] and destroys and nulls the others.
    /// </summary>
    public virtual void ManageLevels()
    {
        for (int i = 0; i < TLevels.Length; i++)
        {
            if (i == LevelNo)
                TLevels[i].SetActive(true);
            else
            {
                UnityEngine.Object.Destroy(TLevels[i]);
                TLevels[i] = null;
            }
        }
    }

    public virtual void InitLevels()
    {
        ManageLevels();

        if (!isFreeMode)
        {
            Debug.Log("level number is going to set is " + LevelNo);
            // LevelNo must be a valid index into Levels.
            SelectedLevelInfo = Levels[LevelNo];
            ObjectiveText.text = SelectedLevelInfo.LevelHelpText;
            MainObjectiveText.text = SelectedLevelInfo.ObjectiveText;

            // The three target flags are independent, so a level can turn on more than one target.
            // The object and checkpoint targets start their timers 2 s later.
            if (SelectedLevelInfo.isObjectCollection)
            {
                ObjectTarget.SetActive(true);
                Debug.Log("check point flage is true");
                Invoke("StartObjectTargetTimer", 2.0f);
                Debug.Log("StartTimer");
            }

            if (SelectedLevelInfo.isPhotoCaptured)
            {
                Debug.Log("in photoTarget");
                PhotoTarget.SetActive(true);
            }

            if (SelectedLevelInfo.isCheckpoint)
            {
                Debug.Log("in isCheckpoint");
                CheckPointTarget.SetActive(true);
                Invoke("StartCheckPointTargetTimer", 2.0f);
            }
        }
    }

    public virtual void StartCheckPointTargetTimer()
    {
        // Passes the level's LTime to StartTimer on the checkpoint target's first child.
        CheckPointTarget.transform.GetChild(0).gameObject.SendMessage("StartTimer", SelectedLevelInfo.LTime);
    }

    public virtual void StartObjectTargetTimer()
    {
    }

    public virtual void initPlayerPosition( GameObject player)
    {

        if (SelectedLevelInfo != null && player)
        {
        }
    }

    public virtual void JeepGameCompleted()
    {
        // Completion runs in two 0.5 s steps. ShowGameComplete sets newStar before
        // FinalGameComplete shows the star icons.
        Invoke("ShowGameComplete", .5f);
    }

    public virtual void ShowGameComplete()
    {
        Invoke("FinalGameComplete", .5f);
        MangingStars();
    }

    /// <summary>
    /// Non-cargo vehicles always earn 3 stars. Cargo vehicles earn 3 at 100 percent, 2 from 50
    /// percent up, and 1 above 0 percent. For example, 3 of 4 targets left gives 75 percent and 2
    /// stars. At 0 percent newStar keeps its earlier value. Each branch sets the coins to 100.
    /// </summary>
    public virtual void MangingStars()
    {
        string sKeyStar = "Star" + LevelNo;

        float c = currenttarget;
        float m = maxtarget;
        float per = (c / m) * 100f;
        Debug.Log("percent" + per);
        int noOfStars = PlayerPrefs.GetInt(sKeyStar);

        if (isCargoAuto == false)
        {
            newStar = 3;
            earnedCoinCount = 100;
        }
        else
        {
            if (per == 100)
            {
                newStar = 3;
                earnedCoinCount = 100;
            }
            else if (per >= 50 && per < 100)
            {
                newStar = 2;
                earnedCoinCount = 100;
            }
            else if (per > 0 && per < 100)
            {
                newStar = 1;
                earnedCoinCount = 100;
            }
        }

        EarnedCoinText.text = earnedCoinCount.ToString();
        // Coins go into the running "BusTotalCoins" total whatever the star result.
        PlayerPrefs.SetInt("BusTotalCoins", (earnedCoinCount + PlayerPrefs.GetInt("BusTotalCoins")));
        // The per-level "Star" key only ever rises, keeping the best result.
        if (noOfStars < newStar)
            PlayerPrefs.SetInt(sKeyStar, newStar);
    }

    public virtual void TuKhichMeriPhoto()
    {
        GameSounds.photoAudioSource.Play();
    }

    public virtual void FinalGameComplete()
    {

        lockFrom = PlayerPrefs.GetInt("lockFrom");
        Debug.Log("LevelNo " + LevelNo);
        Debug.Log("lockfrom " + lockFrom);
        // Unlocks the next level only when this level is at or past the unlock mark and below 10.
        // For example, lockFrom 3 on level 3 becomes 4. The rate dialog appears on an unlock while
        // "RateUs" is 0.
        if (lockFrom <= LevelNo && LevelNo < 10)
        {
            lockFrom++;
            PlayerPrefs.SetInt("lockFrom", lockFrom);
            Debug.Log("lockFrom ++ ");
            int isRateUsVal = PlayerPrefs.GetInt("RateUs", 0);

            if (LevelNo >= 0 && isRateUsVal == 0)
                RateUsDlg.gameObject.SetActive(true);
        }


        // Score and Coins each grow by 100 on every completion, unlocked or not.
        PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score", 0) + 100));
        coins = (PlayerPrefs.GetInt("Coins") + 100);
        PlayerPrefs.SetInt("Coins", coins);
        Debug.Log("lockFrom after addition " + PlayerPrefs.GetInt("lockFrom"));

        GameObject.Find("AdsHandlerFromJSToC").SendMessage("showads");

        GameCompleteController.SetActive(true);
        // All three stars are hidden first, then the first newStar of them are shown, so newStar
        // must not exceed 3.
        for (int i = 0; i < 3; i++)
        {
            gameCompleteStars.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < newStar; i++)
        {
            gameCompleteStars.transform.GetChild(i).gameObject.SetActive(true);
        }

        Time.timeScale = 0.01f;
    }

    public virtual void Rate_Us()
    {
        // Storing 1 keeps the dialog from appearing again. The call then opens the store page
        // built from Application.identifier.
        PlayerPrefs.SetInt("RateUs", 1);
        RateUsDlg.gameObject.SetActive(false);
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public virtual void Rate_No()
    {
        // Leaving 0 lets the dialog appear again on the next unlock.
        PlayerPrefs.SetInt("RateUs", 0);
        RateUsDlg.gameObject.SetActive(false);
    }

    public virtual void GameOver()
    {
        // GameOver, OutOfFuel and TimesUp show their panel and slow time to near zero. Only the
        // restart, next and home buttons restore it.
        GameOverController.SetActive(true);
        GameObject.Find("AdsHandlerFromJSToC").SendMessage("showads");
        Time.timeScale = 0.000001f;
    }

    public virtual void OutOfFuel()
    {
        OutOfFuelController.SetActive(true);
        Time.timeScale = 0.000001f;
    }

    public virtual void TimesUp()
    {
        TimesUpController.SetActive(true);
        Time.timeScale = 0.000001f;
    }

    public virtual void PausedClick()
    {
        GameSounds.ButtonAudioSource.Play();
        GameObject.Find("AdsHandlerFromJSToC").SendMessage("showads");
        // ResumedClick sets the time scale back to 1.
        Time.timeScale = 0.0001f;
        PausedController.SetActive(true);
    }

    public virtual void ResumedClick()
    {
        GameSounds.ButtonAudioSource.Play();
        Time.timeScale = 1;
        PausedController.SetActive(false);
    }

    public virtual void RestartClick()
    {
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Time.timeScale = 1;
        // Reloading the scene reruns Start with the same saved keys, so the same level loads.
        Application.LoadLevel("GamePlay");
    }

    public virtual void NextClick()
    {
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Time.timeScale = 1;
        LevelNo++;
        Debug.Log("Level number is " + LevelNo);
        // Level 10 and above are capped at 9.
        if (LevelNo > 9)
            LevelNo = 9;

        PlayerPrefs.SetInt("lockFrom", lockFrom);
        // The reloaded scene's Start reads this key to choose the new level.
        PlayerPrefs.SetInt("SelectedTask", LevelNo);
        Application.LoadLevel("GamePlay");
    }

    public virtual void HomeClick()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Application.LoadLevel("MainMenu");
        GameObject.Find("AdsHandlerFromJSToC").SendMessage("showads");
    }

    public virtual void ShowLights()
    {
        Debug.Log("in showLights");
        // Vehicle 0 keeps its lights under child 12, other vehicles under child 11; child 3 of
        // that node is toggled.
        if (SirenFlage)
        {
            Debug.Log("child" + SelectedRickShaw.transform.GetChild(12).gameObject);
            if (PlayerPrefs.GetInt("SelectedBus") == 0)
                SelectedRickShaw.transform.GetChild(12).transform.GetChild(3).gameObject.SetActive(true);
            else
                SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(true);

            SirenFlage = false;
        }
        else
        {
            if (PlayerPrefs.GetInt("SelectedBus") == 0)
                SelectedRickShaw.transform.GetChild(12).transform.GetChild(3).gameObject.SetActive(false);
            else
                SelectedRickShaw.transform.GetChild(11).transform.GetChild(3).gameObject.SetActive(false);

            SirenFlage = true;
        }
    }
}
