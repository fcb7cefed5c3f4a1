using UnityEngine;

/// <summary>
/// The in-app shop window with its coin, crystal and box shops; it remembers where it was opened
/// from.
/// </summary>
public class UI_Wnd_IAP : MonoBehaviour {
    public static UI_Wnd_IAP Instance;

    public GameObject CoinShop;
    public GameObject CrystalShop;
    public GameObject BoxShop;
    public CrystalShopOpen Source;

    public bool IsShow {
        get { return gameObject.activeSelf; }
    }

    public void OpenCoinShop(CrystalShopOpen source) {
        Open(CoinShop, source);
    }
    public void OpenCrystalShop(CrystalShopOpen source) {
        Open(CrystalShop, source);
    }
    public void OpenBoxShop() {
        Open(BoxShop, CrystalShopOpen.Direct);
    }

    private void Open(GameObject shop, CrystalShopOpen source) {
        Source = source;
        CoinShop.SetActive(shop == CoinShop);
        CrystalShop.SetActive(shop == CrystalShop);
        BoxShop.SetActive(shop == BoxShop);
        gameObject.SetActive(true);
    }
}
