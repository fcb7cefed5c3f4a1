/*
 * Persistent main-menu controller. The first instance becomes the singleton and survives scene
 * loads. It hooks the leaderboard prize event, sets up the mailbox, spawns a persistent MishaPref
 * copy, starts social sign-in and refreshes the display; later copies destroy themselves.
 * UpdateData redraws currencies, the ad timer and the sale timer. CheckSale and StartSale use rank
 * thresholds and PlayerPrefs keys to start each one-day sale once. Update accumulates play time
 * into GameEnvironment for all scenes. Button handlers open windows under this canvas, or load
 * scenes behind a loading screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;

public class MainGUI : MonoBehaviour {
    public static MainGUI Instance;

    /// <summary>
    /// Lazily takes the MainMenu canvas camera on first access, and again if the cached camera has
    /// been destroyed, since Unity's bool check treats destroyed objects as false.
    /// </summary>
    public Camera UICamera {
        get {
            if (!UI_Camera) {
                UI_Camera = MainMenu.worldCamera;
            }
            return UI_Camera;
        }
    }
    private Camera UI_Camera;

    public Canvas MainMenu;
    public Camera UI2Camera;
    public GameObject StageInfo;
    public GameObject SurvivalInfo;
    public GameObject UnlockStagesPref;

    public UI_Pnl_Top Top;
    public UI_Pnl_Top TopCoCrEn;
    public UI_Pnl_Top TopCoCr;
    public Text [] Coins_UI;
    public Text [] Crystal_UI;
    public UI_Pnl_Rank Rank_UI;
    public Animator Anim;


    public UI_TechPanel tp;
    public GameObject Settings;
    public GameObject InDevelopment;
    public GameObject MishaPref;
    public UI_Wnd_IAP IAP_Shop;

    public GameObject LabWin;

    public PlaySound MainSound;
    public PlaySound ButtonSound;
    public PlaySound ErrorSound;
    public PlaySound CloseWinSound;

    public UI_Timer ShopTimer;
    public UI_Timer SaleTimer;

    public GameObject LabComplete;
    public GameObject ScoreWarning;

    public Image ShipPic;
    public GameObject NewMods;

    public AudioListener ALisner;

    public GameObject PlayerInfoPref;
    public GameObject LoadingScreenPref;

    public static void InDev() {
        if (Instance) {
            Instance.InDevelopment.SetActive(true);
        }
    }
    public static void InitLeaderBoard() {
        UI_Win_LeaderBoard.BoardText = "Leader";
        UI_Win_LeaderBoard.WinText = "Winer";
        // Adds the handler with +=; Start calls this only for the first instance, so duplicate
        // MainGUI objects add no extra subscriptions.
        LDController.onAddPrizeLDToPlayer += UI_Win_LeaderBoard.onAddPrizeLDToPlayer;
    }
    void Start() {
        if (Instance == null) {
            Instance = this;
            // The shop singleton is published here, so UI_Wnd_IAP.Instance is valid once the menu
            // starts; ForceTouchTutor reads its IsShow.
            UI_Wnd_IAP.Instance = IAP_Shop;
            DontDestroyOnLoad(gameObject);
            InitLeaderBoard();
            UI_MailBox.Init();
            // The field is overwritten with the spawned copy, so from here on MishaPref refers to
            // the live persistent object, not the prefab.
            MishaPref = Instantiate(MishaPref);
            DontDestroyOnLoad(MishaPref);
            Social.localUser.Authenticate(SocLogin);
            UpdateData();
        } else if (Instance != this) {
            // A second MainGUI is removed immediately, so only the first one handles the menu.
            DestroyImmediate(gameObject);
        } else {
            UpdateData();
        }
    }

    private void CheckSale() {
        // The highest threshold reached wins: rank 12 gives StartSale(10). Each threshold has its
        // own key, so reaching rank 10 after sale 4 was used can still start sale 10.
        if (GameEnvironment.Rank >= 15) {
            StartSale(15);
        } else if (GameEnvironment.Rank >= 10) {
            StartSale(10);
        } else if (GameEnvironment.Rank >= 4) {
            StartSale(4);
        }

    }

    private void StartSale(int v) {
        // While hangar slot 2 is in any state other than NonActive, the running sale is ended and
        // its timer cleared instead of a new one starting.
        if (GameEnvironment.HShipStatus[2]!=HangarShipStatus.NonActive) {
            int i = PlayerPrefs.GetInt("CurrentSale", 0);
            PlayerPrefs.SetInt("CurrentSale", 0);
            PlayerPrefs.SetString("IapSale" + i.ToString(), "End");
            PlayerPrefs.SetString("SaleTimer", "0");
            GameEnvironment.SaleTimer = 0;
            return;
        }
        // A key goes from missing or "No" to "Start" and later to "End"; only the first state
        // starts a sale, so each threshold fires once.
        if (PlayerPrefs.GetString("IapSale" + v.ToString(), "No") == "No") {
            PlayerPrefs.SetString("IapSale" + v.ToString(), "Start");
            PlayerPrefs.SetInt("CurrentSale", v);

            // The end time is one day from now in DateTime ticks, stored as a string because
            // PlayerPrefs has no long type.
            GameEnvironment.SaleTimer = System.DateTime.Now.AddDays(1).Ticks;
            PlayerPrefs.SetString("SaleTimer", GameEnvironment.SaleTimer.ToString());

            Instantiate(Resources.Load("MainMenuWindows/Baner Sale"));
        }
    }
    public void UpdateData() {
        foreach (Text T in Coins_UI) {
            // Zero-padded to seven digits: 1234 becomes "0001234".
            T.text = GameEnvironment.Coins.ToString("0000000");
        }
        foreach (Text T in Crystal_UI) {
            T.text = GameEnvironment.Crystals.ToString("0000000");
        }
        if (Rank_UI) {
            Rank_UI.UpdateData();
        }

        // Both timers are first put into a stopped, hidden state, so repeated UpdateData calls
        // start clean before the current values are applied.
        ShopTimer.EndTime = 0;
        ShopTimer.Stop = true;
        ShopTimer.noStart = true;
        ShopTimer.Art.SetActive(false);
        LabComplete.SetActive(false);
        // A positive value is the remaining wait, shown as a countdown; zero or less shows
        // LabComplete instead.
        int t = AdsTimeLine.NextShowTime();
        if (t > 0) {
            ShopTimer.Art.SetActive(true);
            ShopTimer.noStart = false;
            ShopTimer.ReStart(0, 0, t);
        } else {
            LabComplete.SetActive(true);
        }

        SaleTimer.EndTime = 0;
        SaleTimer.Stop = true;
        SaleTimer.noStart = true;
        SaleTimer.Art.SetActive(false);
        
        // CheckSale can start or clear GameEnvironment.SaleTimer, so it has to run before the
        // value is read below.
        CheckSale();
        if (GameEnvironment.SaleTimer>0) {
            SaleTimer.Stop = false;
            SaleTimer.Art.SetActive(true);
            SaleTimer.EndTime = GameEnvironment.SaleTimer;
        }

        ShipPic.sprite = GameEnvironment.CurrentShip.GetComponent<ShipContol>().MainPic;
        if (NewMods) NewMods.SetActive(GameEnvironment.HasNewMods());
        if (UI_MailBox.Instance) { UI_MailBox.Instance.UpdateDate(); }

        ScoreWarning.SetActive(false);
        // The warning appears only above 10000 points, before the leaderboard has ever been opened
        // (ShowBoard sets the key to 1), and while signed in.
        if (GameEnvironment.Scores > 10000) {
            if (PlayerPrefs.GetInt("ScoreWarning", 0) == 0) {
                if (Social.localUser.authenticated) {
                    ScoreWarning.SetActive(true);
                }
            }
        }
    }

    public void ShopTimerDone() {
        // Puts the panel into the same state UpdateData picks when no wait remains.
        LabComplete.SetActive(true);
        ShopTimer.Art.SetActive(false);
    }

    public void StopSale() {
        // Same teardown as the early branch of StartSale: end the current sale's key and zero the
        // timer.
        int i = PlayerPrefs.GetInt("CurrentSale", 0);
        PlayerPrefs.SetInt("CurrentSale", 0);
        PlayerPrefs.SetString("SaleTimer", "0");
        PlayerPrefs.SetString("IapSale" + i.ToString(), "End");
        GameEnvironment.SaleTimer = 0;
    }

    public void OnLevelWasLoaded(int level) {
        if (Instance != null) {
            if (Application.loadedLevelName == "MainMenu") {
                SetActivMainMenu(true);
                Top.gameObject.SetActive(true);
                TopCoCr.gameObject.SetActive(false);
                TopCoCrEn.gameObject.SetActive(false);
            }
            if (Social.localUser.authenticated) {

                GameEnvironment.CheckGlobalAchivement();                
            }
            GameEnvironment.Save();
        }
        // Runs on every level load even without an Instance, undoing any pause left at timeScale
        // 0.
        Time.timeScale = 1;
        if (GameEnvironment.MenuActiveStage!=null && GameEnvironment.MenuActiveStage.UI != null) {
            GameEnvironment.MenuActiveStage.UI.Init();
        }
    }
    public void SetActivMainMenu(bool activ) {
        MainMenu.gameObject.SetActive(activ);
        UICamera.gameObject.SetActive(activ);
        if (activ) { 
            UpdateData();
            MainSound.Play();            
        } else MainSound.Stop();
    }

    public void OnDisable() {
        GameEnvironment.CheckGlobalAchivement();
        GameEnvironment.Save();
    }

    public void Update() {
        // Unscaled delta keeps counting while the game is paused. Because this object persists,
        // time spent in stage scenes is counted as well.
        GameEnvironment.InGameTime += Time.unscaledDeltaTime;
        GameEnvironment.GameTime += Time.unscaledDeltaTime;
        // The shared parent of the three top bars stays active only while at least one bar is
        // shown.
        Top.transform.parent.gameObject.SetActive(Top.gameObject.activeSelf || TopCoCr.gameObject.activeSelf || TopCoCrEn.gameObject.activeSelf);
    }

    public void Lab() {
        ButtonSound.Play();
        GameObject go = Instantiate(LabWin);
        go.transform.SetParent(transform);
        // Menu windows render through UI2Camera rather than the main menu camera.
        go.GetComponent<Canvas>().worldCamera = UI2Camera;
        FlurryMain.logEvent("MM_BT_LAB");

    }

    public void Tech() {
        if (tp) tp.gameObject.SetActive(true);
    }
    public void ShowSettings() {
        ButtonSound.Play();
        GameObject go = Instantiate(Settings);
        go.transform.SetParent(transform);
        go.GetComponent<Canvas>().worldCamera = UI2Camera;
        FlurryMain.logEvent("MM_BT_SETT");
    }
    public void ShowHungar() {
        ShowHungar(null);
    }
    public void ShowHungar(GameObject ActiveObject = null) {
        FlurryMain.logEvent("MM_BT_ANGAR");
        ButtonSound.Play();
        UI_Hungar.ActiveObj = ActiveObject;
        // The no-argument overload passes null, so UI_Hungar.ActiveObj is cleared whenever no
        // target is given.
        LoadLevelWithScreen(LoadingScreenPref, "hungar");
    }
    public void LoadLevelWithScreen(GameObject Pref, string nm) {
        Instantiate(Pref);
        StartCoroutine(llws(nm));
    }
    public void LoadLevelWithScreen(GameObject Pref, int nom) {
        Instantiate(LoadingScreenPref);
        StartCoroutine(llws(nom));
    }
    private IEnumerator llws(int nm) {
        // Yields one frame so the loading screen appears, then waits 0.5 s (by index) or 1 s (by
        // name) in unscaled time before the async load, so a timeScale of 0 cannot stall it.
        yield return null;
        float t = 0;
        while (t < 0.5f) {
            t += Time.unscaledDeltaTime;
            yield return null;
        }
        yield return Application.LoadLevelAsync(nm);
    }
    private IEnumerator llws(string nm) {
        yield return null;
        float t = 0;
        while (t<1) {
            t += Time.unscaledDeltaTime;
            yield return null;
        }
        yield return Application.LoadLevelAsync(nm);
    }



    public void GoSurvival() {
        // The button does nothing until rank reaches the survival MinRank, unless UnlockStages is
        // set.
        if (GameEnvironment.Rank < GameEnvironment.DataBase.Survival.MinRank && !GameEnvironment.UnlockStages) return;
        FlurryMain.logEvent("MM_BT_SURVIVAL");
        ButtonSound.Play();
        GameObject go = Instantiate(SurvivalInfo);
        go.transform.SetParent(transform);
        go.GetComponent<Canvas>().worldCamera = UI2Camera;
    }
    public void EnegryButton() {
        ShowIAP_Coins(CrystalShopOpen.Direct);
        FlurryMain.logEvent("MM_BT_ENERG");
    }
    public void ShowIAP_Coins() {
        ShowIAP_Coins(CrystalShopOpen.Direct);
    }
    public void ShowIAP_Coins(CrystalShopOpen Source) {
        ButtonSound.Play();
        IAP_Shop.OpenCoinShop(Source);
        FlurryMain.logEvent("MM_BT_SH_COINS");
    }
    public void ShowIAP_Crystal() {
        ShowIAP_Crystal(CrystalShopOpen.Direct);
    }
    public void ShowIAP_Crystal(CrystalShopOpen Source) {
        ButtonSound.Play();
        IAP_Shop.OpenCrystalShop(Source);
        FlurryMain.logEvent("MM_BT_SH_CRYSTALS");
    }
    public void ShowIAP_Chest() {
        FlurryMain.logEvent("MM_BT_SHOP");
        ButtonSound.Play();
        IAP_Shop.OpenBoxShop();
    }
    public void ShowIAP_Restore() {
        ButtonSound.Play();
        InDev();
    }
    public void RankButton() {
        FlurryMain.logEvent("MM_BT_RANG");
        if (Social.localUser.authenticated) {
            ShowAchive();
        } 
    }
    public void ScoreBtn() {
        if (Social.localUser.authenticated) {
            ShowBoard();
        }
    }
    private void ShowBoard() {
        ScoreWarning.SetActive(false);
        // Stores the flag that UpdateData checks, so the score warning stays hidden from now on.
        PlayerPrefs.SetInt("ScoreWarning", 1);
        Social.ShowLeaderboardUI();
    }
    private void ShowAchive() {
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Sign-in callback; only success is logged, and failure is ignored.
    /// </summary>
    void SocLogin(bool ok) {
        if (ok) {
            Debug.Log("GC login is OK");
        }
    }

}
