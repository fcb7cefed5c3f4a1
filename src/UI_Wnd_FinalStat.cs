using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class UI_Wnd_FinalStat : MonoBehaviour
{
    // Ссылка на себя, для создания синглетона
    public static UI_Wnd_FinalStat Instance;
    public GameObject HyperSpace;
    public Text Coins;
    public Text Score;
    public Text Title;
    public Text Nom;
    public Text Energy;
    public GameObject Win;
    public GameObject WinBack;
    public GameObject Lose;
    public GameObject LoseBack;
    public GameObject ScoreUp;
    public GameObject ScoreDown;
    public GameObject CoinsUp;
    public GameObject CoinsDown;
    public Sprite FullStar;
    public Image[] Progress;
    public UI_ChallengeTab MissionTab;
    public Animator Anim;
    public PlaySound SoundClose;
    public PlaySound SoundPlay;
    public float ProgressBarSpeedUp = 0.5f;
    public float ProgressBarTimeShow = 2f;
    public float ProgressBarSpeedDown = 1f;
    public float ProgressCountersTime = 100f;
    public float BetweenResTime = 1f;
    public float CloseDelay = 0;
    public GameObject RatePanel;
    public UITopSplash Splash;
    public Text Box;
    public Text Nrg;
    public Text Cry;
    public GameObject CryFx;
    public RectTransform CryResp;
    public RectTransform CryPos;
    public GameObject NrgFx;
    public RectTransform NrgResp;
    public RectTransform NrgPos;
    public float FxTime = 0f;

    //Показ баннера
    public GameObject BanerPref;
    public GameObject LoadScr;

    // Картинка с изображением корабля
    public Image ShipPic;

    private StageInfoData _stage;
    private int StarCount;                                    // Количество заработанных звезд
    private int CurRank;                                    // Текущий разряд
    private int CurRankProgress;                            // Текущий прогресс
    private bool addScore = true;
    private bool addCoins = true;
    private bool UpdStgMiss = true;
    [HideInInspector]
    public int ShowCounter;
    private bool isShowCounter;
    private bool inHyper = false;
    //Флаги для показа/не показа конечной рекламы
    private bool NeedRate = false;
    private bool NeedAds = false;
    private bool NeedBaner = false;
    private bool IsShowADS = false;

    // Создаем окно из префаба
    public static void Instantiate()
    {
        GameObject Pref = GameObject.Instantiate(GameGUI.Instance.FinalStat);
        Pref.transform.SetParent(GameGUI.Instance.transform);
        Pref.GetComponent<Canvas>().worldCamera = GameGUI.Instance.UICamera;
    }
    // При создании данного окна
    public void Start()
    {
        DontDestroyOnLoad(GameGUI.Instance.gameObject);
        Application.LoadLevel("EmptyScene");
    }
    public void OnDestroy()
    {
        if (Instance == this) Instance = null;
        AdsFinalCheck.onHHBanerToShow -= ShowBaner;
        AdsFinalCheck.onRateUsToShow -= ShowRate;
        AdsFinalCheck.onAdsToShow -= onShowAds;

    }
    private void ShowRate()
    {
        NeedRate = true;
        AdsClose();
    }
    public void OnEnable()
    {
        Instance = this;
        ShipPic.sprite = GameEnvironment.CurrentShip.GetComponent<ShipContol>().MainPic;

        AdsFinalCheck.onHHBanerToShow += ShowBaner;
        AdsFinalCheck.onRateUsToShow += ShowRate;
        AdsFinalCheck.onAdsToShow += onShowAds;

        RenderSettings.fog = false;

        if (GameEnvironment.MenuActiveStage == null)
            GameEnvironment.MenuActiveStage = GameEnvironment.DataBase.GetStageById(Application.loadedLevelName);
        if (MainGUI.Instance)
        {
            MainGUI.Instance.Top.gameObject.SetActive(true);
            if (UI_Energy.Instance)
                UI_Energy.Instance.SinkTimer();
            MainGUI.Instance.UpdateData();
        }
        StageEnviroment.Win = StageEnviroment.Win || UI_TechPanel.AllWin;
        // The stage's results are taken on the first enable only; enabled again (back from the
        // hangar), the window keeps them.
        if (_stage == null)
        {
            AdsController.finalCheckNoneAction(StageEnviroment.Win);

            UpdateData();
        }

       
        if (CameraSlider.Instance && CameraSlider.Instance.HideOnFinalCheck != null && CameraSlider.Instance.HideOnFinalCheck.Length > 0)
        {
            foreach (GameObject go in CameraSlider.Instance.HideOnFinalCheck)
                if (go)
                    go.SetActive(false);
        }
        inHyper = false;
    }

    private void onShowAds()
    {
        NeedAds = true;
        AdsClose();
    }

    public void OnDisable()
    {
        if (UI_Energy.Instance)
            UI_Energy.Instance.OnDisable();
        AdsFinalCheck.onHHBanerToShow -= ShowBaner;
        AdsFinalCheck.onRateUsToShow -= ShowRate;
        AdsFinalCheck.onAdsToShow -= onShowAds;
    }
    // Функция обновляет информацию водиалоге
    void UpdateData()
    {
#if UNITY_WP8

#else
        if (Application.platform == RuntimePlatform.WindowsEditor)
            StageEnviroment.MissionCountersLog();
#endif

        _stage = StageEnviroment.Current;
        if (Social.localUser.authenticated)
        {
            GameEnvironment.CheckStageAchivement();
            Debug.Log("### Report score ###");
            Social.ReportScore(GameEnvironment.Scores + StageEnviroment.Scores, "SW_Story_Scores", null);
        }

        // Обновление значения поля Coins
        Coins.text = StageEnviroment.Coins.ToString();

        // Обновление значения поля Score
        Score.text = StageEnviroment.Scores.ToString();

        int lastScor = GameEnvironment.LoadInt(_stage.Id + _stage.type.ToString() + "_LastScore");
        int lastCoins = GameEnvironment.LoadInt(_stage.Id + _stage.type.ToString() + "_LastCoins");
        bool IsScore = lastScor < StageEnviroment.Scores;
        bool IsCoins = lastCoins < StageEnviroment.Coins;
        bool lostScore = lastScor > StageEnviroment.Scores;
        bool lostCoins = lastCoins > StageEnviroment.Coins;
        GameEnvironment.SaveInt(_stage.Id + _stage.type.ToString() + "_LastScore", StageEnviroment.Scores);
        GameEnvironment.SaveInt(_stage.Id + _stage.type.ToString() + "_LastCoins", StageEnviroment.Coins);

        ScoreUp.SetActive(IsScore);
        ScoreDown.SetActive(lostScore);
        CoinsUp.SetActive(IsCoins);
        CoinsDown.SetActive(lostCoins);

        bool Wins = StageEnviroment.Win && !StageEnviroment.Lose;
        // Если игрок прошел игровой этап
        if (Wins)
        {
            Win.SetActive(Wins);
            WinBack.SetActive(Wins);
            Lose.SetActive(!Wins);
            LoseBack.SetActive(!Wins);
        }
        else
        {
            Win.SetActive(Wins);
            WinBack.SetActive(Wins);
            Lose.SetActive(!Wins);
            LoseBack.SetActive(!Wins);
        }
        FlurryMain.ships ship = FlurryMain.ships.SHIP1;
        if (GameEnvironment.HShipStatus[0] == HangarShipStatus.Equiped)
            ship = FlurryMain.ships.SHIP1;

        if (GameEnvironment.HShipStatus[1] == HangarShipStatus.Equiped)
            ship = FlurryMain.ships.SHIP2;

        if (GameEnvironment.HShipStatus[2] == HangarShipStatus.Equiped)
            ship = FlurryMain.ships.SHIP3;
        if (Wins)
        {
            FlurryMain.sendWinLevel((int)StageEnviroment.Time, _stage.idx, ship, StageEnviroment.Scores, StageEnviroment.Coins);
        }
        else
        {
            FlurryMain.sendLoseLevel((int)StageEnviroment.Time, _stage.idx, ship);
        }
        // Передаем количество энергии, потраченной на миссию
        Energy.text = _stage.EnergyCost.ToString("00");

        // Название миссии
        Title.text = GameEnvironment.GetTextValue(_stage.Title);

        // Номер миссии
        Nom.text = StageEnviroment.Current.Number;
        MissionTab.Type = _stage.type;
        MissionTab.UpdateMissionInfo(_stage);
        // Количество заработанных ползунков
        StarCount = _stage.MissionsProgress();
        // Заполнение области-шкалы
        ProgressStars(StarCount);

        CurRank = GameEnvironment.Rank;
        CurRankProgress = GameEnvironment.CalcRankProgress(CurRank);

        if (StageEnviroment.Crystals == 0)
            Cry.transform.parent.parent.gameObject.SetActive(false);
        else
        {
            Cry.transform.parent.parent.gameObject.SetActive(true);
            Cry.text = StageEnviroment.Crystals.ToString("00");
        }

        if (StageEnviroment.Energy == 0)
            Nrg.transform.parent.parent.gameObject.SetActive(false);
        else
        {
            Nrg.transform.parent.parent.gameObject.SetActive(true);
            Nrg.text = StageEnviroment.Energy.ToString("00");
        }

        if (StageEnviroment.Specials.Count == 0)
            Box.transform.parent.parent.gameObject.SetActive(false);
        else
        {
            Box.transform.parent.parent.gameObject.SetActive(true);
            Box.text = StageEnviroment.Specials.Count.ToString("00");
        }
        GameEnvironment.KillCount += StageEnviroment.DestroyEnemy;

        if (MainGUI.Instance != null)
            MainGUI.Instance.UpdateData();


        ShowCounter = 0;
        //Засчет корутинов получится показ очков и заполнение областей "уверсальностей"
        StartCoroutine(CounterProgress(Score, StageEnviroment.Scores, 0, 0));
        StartCoroutine(CounterProgress(Coins, StageEnviroment.Coins, 1, 1));
        StartCoroutine(ProgressBarUp(MissionTab.Missions[0], 2));
        StartCoroutine(ProgressBarUp(MissionTab.Missions[1], 3));
        StartCoroutine(ProgressBarUp(MissionTab.Missions[2], 4));
        StartCoroutine(ProgressBarUp(MissionTab.Missions[3], 5));
        StartCoroutine(ProgressBarUp(MissionTab.Missions[4], 6));
        StartCoroutine(ResProgress(Nrg, StageEnviroment.Energy, 7, 1));
        StartCoroutine(ResProgress(Cry, StageEnviroment.Crystals, 8, 0));
        StartCoroutine(BoxOpen(9));
        //запуск реламы. всех видов.
        StartCoroutine(StopRec(10));
    }
    public void ShowBaner()
    {
        NeedBaner = true;
        AdsClose();
    }
    IEnumerator showBaner(GameObject Pref)
    {
        GameObject ObjBaner = GameObject.Instantiate(Pref);
        DontDestroyOnLoad(ObjBaner);
        while (ObjBaner)
        {
            yield return null;
        }
        AdsClose();
    }
    public void AdsClose()
    {
        if (ShowCounter == -1)
            ShowCounter = 0;
    }
    void GetFx(GameObject FxPrefab, Transform tr, int FxCount, RectTransform FxEndPoint)
    {
        GameObject go = GameEnvironment.Instantiate_IAP_FX(FxPrefab, tr);
        if (!go)
            return;
        UIRespawn res = go.GetComponent<UIRespawn>();
        if (res)
        {
            res.Count = FxCount;
            res.EndPoint = FxEndPoint;
            res.DeleteAfterEnd = true;
        }
        go.transform.parent = go.transform.parent.parent.parent;
    }
    IEnumerator ResProgress(Text txt, int count, int order, int GameEnv)
    {
        while (ShowCounter != order)
        {
            yield return null;
        }
        ShowCounter++;
    }
    IEnumerator BoxOpen(int order)
    {
        while (ShowCounter != order)
        {
            yield return null;
        }
        ShowCounter++;
    }
    IEnumerator StopRec(int order)
    {
        while (ShowCounter != order)
        {
            yield return null;
        }
        //запуск Всех реламных вызовов тут
        yield return new WaitForUnscaledSeconds(2);
        AdsFinalCheck.ShowAds();
        ShowCounter++;
    }
    //Корутин "показа" количества очков и монет.
    IEnumerator CounterProgress(Text Txt, int count, int order, int GameEnv)
    {
        Txt.text = "0";
        while (ShowCounter != order)
        {
            yield return null;
        }
        isShowCounter = true;
        float time = 0;
        while (time < ProgressCountersTime)
        {
            time += Time.unscaledDeltaTime;
            Txt.text = ((int)Mathf.Lerp(0, count, time / ProgressCountersTime)).ToString();
            yield return null;
        }

        // Обновляем общее количество очков и монет игрока
        if (GameEnv == 0)
        {
            GameEnvironment.Scores += count;
            addScore = false;
        }
        if (GameEnv == 1)
        {
            GameEnvironment.Coins += count;
            addCoins = false;
        }
        if (MainGUI.Instance != null)
            MainGUI.Instance.UpdateData();
        ShowCounter++;
        isShowCounter = false;
    }
    private void ProgressStars(int stageProgress)  // Заполнение шкалы после выполнения задания
    {
        if (FullStar)
        {
            for (int i = 0; i < stageProgress; i++)
                Progress[i].sprite = Instantiate(FullStar);
        }
    }
    //Корутин заполнения области миссий. Чуть запутанно, но без этого они одновременно заполнялись.
    IEnumerator ProgressBarUp(ChallengeMission Mission, int order)
    {
        while (order != ShowCounter)
        {
            yield return null;
        }
        if (UpdStgMiss)
        {
            _stage.UpdateMissionProgress();
            UpdStgMiss = false;
        }
        float StartAmount = Mission.Progress.fillAmount;
        float EndAmount = Mathf.Min(1, (float)Mission.Mission.Progress / Mission.Mission.Count);

        if (EndAmount - StartAmount < 0.01f)
        {
            ShowCounter++;
            yield break;
        }
        isShowCounter = true;
        float Atime = (EndAmount - StartAmount) * ProgressBarSpeedUp;
        float time = 0;
        while (time < Atime)
        {
            time += Time.unscaledDeltaTime;
            Mission.Progress.fillAmount = Mathf.Lerp(StartAmount, EndAmount, time / Atime);
            yield return null;
        }
        Mission.Progress.fillAmount = EndAmount;
        if (Mission.Mission.Type == MissionIncrement.Type.Progress && EndAmount < 1)
        {
            time = 0;
            while (time < ProgressBarTimeShow)
            {
                time += Time.unscaledDeltaTime;
                yield return null;
            }
            Atime = EndAmount * ProgressBarSpeedDown;
            time = 0;
            while (Mission.Progress.fillAmount > 0)
            {
                time += Time.unscaledDeltaTime;
                Mission.Progress.fillAmount = Mathf.Lerp(EndAmount, 0, time / Atime);
                yield return null;
            }
            Mission.Mission.Progress = 0;
            Mission.Progress.fillAmount = 0;
        }
        if (Mission.Progress.fillAmount == 1)
        {
            GameObject Complete = Instantiate(GameEnvironment.DataBase.CompletePref);
            Complete.transform.SetParent(Mission.Progress.transform.parent.parent);
            Complete.transform.SetAsLastSibling();
            Complete.transform.localPosition = Mission.Progress.transform.parent.localPosition;
            Complete.transform.localScale = Vector3.one;
            Mission.Progress.fillAmount = 0;
            yield return new WaitForUnscaledSeconds(0.5f);

            Transform mis = Mission.Progress.transform.parent;
            GameObject go = GameObject.Instantiate(GameEnvironment.DataBase.NoMissionPref);
            go.transform.parent = mis.parent.parent;
            go.transform.position = mis.parent.position;
            go.transform.localScale = Vector3.one;
            go.transform.SetAsFirstSibling();
            mis.transform.parent.gameObject.SetActive(false);

            StarCount++;
            CurRankProgress++;

            if (CurRankProgress == GameEnvironment.PointOnRank)
            {
                CurRank++;
                CurRankProgress = 0;
                if (UI_Pnl_Rank.Instance)
                    UI_Pnl_Rank.Instance.SetNewRank(CurRank);
                time = 0.0f;
                while (time < 2.0f)
                {
                    time += Time.unscaledDeltaTime;
                    yield return null;
                }
            }

            if (UI_Pnl_Rank.Instance)
                UI_Pnl_Rank.Instance.SetRank(CurRank, CurRankProgress);

            ProgressStars(StarCount);
            float t = 0.0f;
            while (t <= ProgressBarSpeedDown)
            {
                t += Time.unscaledDeltaTime;
                yield return null;
            }
        }
        ShowCounter++;
        isShowCounter = false;
    }
    private IEnumerator PrintText(Text txt, string val, float CharSec)
    {
        txt.text = string.Empty;
        float t = 0;
        float dt = val.Length / CharSec;
        while (t <= dt)
        {
            t += Time.unscaledDeltaTime;
            int count = (int)Mathf.Lerp(1, val.Length, t / dt);
            if (txt.text.Length < count)
            {
                txt.text = val.Substring(0, count);
            }
            yield return null;
        }
        txt.text = val;
    }
    // Действие при закрытии окна финальнй статистики
    public void ToMainMenu()
    {
        if (inHyper)
            return;
        inHyper = true;
        FlurryMain.finalCheckXClose(_stage.idx);
        StopAllCoroutines();
        StartCoroutine(Close());
    }

    private void GetLoot()
    {
        foreach (SpecialLoot loot in StageEnviroment.Specials)
        {
            if (!loot.ok)
            {
                Modificator mod = null;
                if (loot.Mod != ModsType.None)
                    mod = GameEnvironment.DataBase.ModList[(int)loot.Mod];

                if ((mod == null) || mod.Enabled)
                {
                    CoreLoot res = BoxTrophy.DropLoot(loot.Core);
                    if (res != null)
                        GameEnvironment.DataBase.CoreList[(int)res.Type].Count++;
                }
                else
                    BoxTrophy.SetupModeOnShip(GameEnvironment.DataBase.ModList[(int)loot.Mod]);
            }
        }
        GameEnvironment.Energy += StageEnviroment.Energy;
        GameEnvironment.Crystals += StageEnviroment.Crystals;
        if (addCoins)
        {
            GameEnvironment.Coins += StageEnviroment.Coins;
        }
        if (addScore)
        {
            GameEnvironment.Scores += StageEnviroment.Scores;
        }
        GameEnvironment.Save();
    }
    IEnumerator Close()
    {
        //Диалоги реламы
        if (NeedRate)
        {
            yield return showBaner(RatePanel);
        }
        if (NeedBaner)
        {
            yield return showBaner(BanerPref);
        }
        if (NeedAds)
        {
            yield return ShowAds();
        }

        _stage.Fix();
        if (UpdStgMiss)
        {
            _stage.UpdateMissionProgress();
        }
        GetLoot();
        SoundClose.Play();
        if (MainGUI.Instance)
        {
            MainGUI.Instance.LoadLevelWithScreen(MainGUI.Instance.LoadingScreenPref, 0);
        }
        Anim.SetBool("Open", false);
        float t = 0;
        while (t <= CloseDelay)
        {
            t += Time.unscaledDeltaTime;
            yield return null;
        }
        Anim.SetBool("Open", true);
        StageEnviroment.Current = null;
        // Если мы не в меню, загружаем уровень MainMenu
        if (MainGUI.Instance == null)
            yield return Application.LoadLevelAsync(0);
        Destroy(GameGUI.Instance.gameObject);
    }

    IEnumerator ShowAds()
    {
        IsShowADS = true;
        ShowOptions opt = new ShowOptions();
        opt.resultCallback = EndAds;
        Advertisement.Show("video", opt);
        while (IsShowADS)
        {
            yield return null;
        }
    }

    private void EndAds(ShowResult obj)
    {
        IsShowADS = false;
    }

    // Начинаем заново проходить миссию
    public void StartStage()
    {
        FlurryMain.finalCheckReplayTap(_stage.idx);
        _stage.Fix();
        if (UpdStgMiss)
        {
            _stage.UpdateMissionProgress();
            UpdStgMiss = false;
        }
        if (GameEnvironment.Energy < StageEnviroment.Current.EnergyCost)
        {
            UI_Pnl_Top.EnergyRedShow();
            Splash.RedShow();
            MainGUI.Instance.ShowIAP_Coins(CrystalShopOpen.FinalEnergyLow);
            return;
        }
        if (inHyper)
            return;
        inHyper = true;
        GetLoot();
        Splash.GreenShow(false);
        SoundPlay.Play();
        GameEnvironment.Energy -= StageEnviroment.Current.EnergyCost;
        StopAllCoroutines();

        StartCoroutine(Strt());
    }

    IEnumerator Strt()
    {
        if (NeedRate)
        {
            yield return showBaner(RatePanel);
        }
        if (NeedBaner)
        {
            yield return showBaner(BanerPref);
        }
        if (NeedAds)
        {
            yield return ShowAds();
        }
        StageEnviroment.Reset();
        yield return new WaitForSeconds(0.7f);
        
        string stageName = string.Empty;
        switch (_stage.type)
        {
            case ChallengeTabType.Easy:
                stageName = _stage.EasyLevel;
                break;
            case ChallengeTabType.Medium:
                stageName = _stage.MediumLevel;
                break;
            case ChallengeTabType.Hard:
                stageName = _stage.HardLevel;
                break;
        }

        if (stageName == string.Empty)
            stageName = _stage.Id;

        if (MainGUI.Instance)
        {
            MainGUI.Instance.LoadLevelWithScreen(MainGUI.Instance.LoadingScreenPref, stageName);
        }
        else
            yield return Application.LoadLevelAsync(stageName);
        Destroy(GameGUI.Instance.gameObject);
    }
    //Ожидаем получения фокуса приложением, показывем рекламы
    public void OnApplicationFocus(bool focus)
    {
        if (focus) AdsClose();
    }
    //Ожидаем получения фокуса приложением, показывем рекламы
    public void OnApplicationPause(bool pause)
    {
        if (!pause) AdsClose();
    }
    // Переход в ангар
    public void ToHungar()
    {
        if (inHyper)
            return;
        MainGUI.Instance.ShowHungar(null);
        GameGUI.Instance.gameObject.SetActive(false);
    }
    public IEnumerator WaitHungar()
    {
        while (UI_Hungar.Instance)
            yield return null;
        GameGUI.Instance.gameObject.SetActive(true);
    }

}
public class ProgressBarInfo
{
    public float StartAmount;
    public float EndAmount;
    public bool Drop;
    public bool NextMission;
    public string NextDescription;
    public Text TextDescription;
    public int m_nom;

    public ProgressBarInfo(float start)
    {
        StartAmount = start;
    }
}
