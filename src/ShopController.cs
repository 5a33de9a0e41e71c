/*
 * Shop for four single-run items priced 50, 200, 150 and 100 coins. A Buy button checks the saved
 * coin total and either marks the item as pending, which opens the confirm dialog, or shows the
 * not-enough-coins popup. Yes deducts the price, sets the item flag and saves both. Update shows
 * the dialog while an item is pending and marks bought items by hiding their price and disabling
 * their button. Back loads the scene in sceneBackReturn, or Home.
 */
using UnityEngine;
using System.Collections;

public class ShopController : MonoBehaviour {

    public GameObject confirmBuyItem;
    public GameObject notEnoughCoin;
    /// <summary>
    /// 0 means nothing pending; 1 to 4 select listPrice[currentItemBuy - 1] and key item1 to item4
    /// in YesButton.
    /// </summary>
    private int currentItemBuy;
    /// <summary>
    /// Local copy loaded in Start; only YesButton writes it back.
    /// </summary>
    private int coin;
    /// <summary>
    /// Prices are boxed ints in an ArrayList, so every read casts back with (int).
    /// </summary>
    private ArrayList listPrice = new ArrayList();
    public tk2dTextMesh textCoin;
    public tk2dTextMesh textCost1;
    public tk2dTextMesh textCost2;
    public tk2dTextMesh textCost3;
    public tk2dTextMesh textCost4;
    public tk2dButton buyItem1;
    public tk2dButton buyItem2;
    public tk2dButton buyItem3;
    public tk2dButton buyItem4;
    public GameObject selectBuy1;
    public GameObject selectBuy2;
    public GameObject selectBuy3;
    public GameObject selectBuy4;
    public GameObject effectBuyItem;
    public AudioManager audioManager;
    /// <summary>
    /// Static, so it survives scene loads; Result's shop button sets it to a game scene.
    /// </summary>
    public static string sceneBackReturn;
	
	void Start () {
        confirmBuyItem.SetActive(false);
        notEnoughCoin.SetActive(false);
        effectBuyItem.SetActive(false);
        currentItemBuy = 0;
        coin = CryptoPlayerPrefs.GetInt("coin");
        Debug.Log("coin " + coin);
        listPrice.Add(50);
        listPrice.Add(200);
        listPrice.Add(150);
        listPrice.Add(100);
        textCost1.text = "$"+listPrice[0];
        textCost2.text = "$"+listPrice[1];
        textCost3.text = "$"+listPrice[2];
        textCost4.text = "$"+listPrice[3];
    }

    void Update()
    {
        // Dialog visibility follows currentItemBuy every frame rather than being set at click
        // time.
        if (currentItemBuy != 0)
        {
            confirmBuyItem.SetActive(true);
        }
        else
        {
            confirmBuyItem.SetActive(false);
        }
        textCoin.text = "$ " + coin.ToString();

        // Flags are re-read every frame, so a purchase shows up on the next frame; nothing here
        // re-enables a button.
        int item1 = CryptoPlayerPrefs.GetInt("item1");
        if (item1 == 1)
        {
            textCost1.text = string.Empty;
            selectBuy1.SetActive(true);
            buyItem1.enabled = false;
        }

        int item2 = CryptoPlayerPrefs.GetInt("item2");
        if (item2 == 1)
        {
            textCost2.text = string.Empty;
            selectBuy2.SetActive(true);
            buyItem2.enabled = false;
        }

        int item3 = CryptoPlayerPrefs.GetInt("item3");
        if (item3 == 1)
        {
            textCost3.text = string.Empty;
            selectBuy3.SetActive(true);
            buyItem3.enabled = false;
        }

        int item4 = CryptoPlayerPrefs.GetInt("item4");
        if (item4 == 1)
        {
            textCost4.text = string.Empty;
            selectBuy4.SetActive(true);
            buyItem4.enabled = false;
        }

    }

    /// <summary>
    /// i is the zero-based price index; coins equal to the price are enough, so 50 coins buys the
    /// 50-coin item.
    /// </summary>
    private bool checkCoin(int i)
    {
        if (coin < (int)listPrice[i])
        {
            notEnoughCoin.SetActive(true);
            return false;
        }
        return true;
    }

    public void BuyItem1()
    {
        audioManager.popup();
        if (checkCoin(0))
        {
            currentItemBuy = 1;
        }
    }

    public void BuyItem2()
    {
        audioManager.popup();
        if (checkCoin(1))
        {
            currentItemBuy = 2;
        }
    }

    public void BuyItem3()
    {
        audioManager.popup();
        if (checkCoin(2))
        {
            currentItemBuy = 3;
        }
    }

    public void BuyItem4()
    {
        audioManager.popup();
        if (checkCoin(3))
        {
            currentItemBuy = 4;
        }
    }

    public void NextItem()
    {
        Debug.Log("NextItem");
    }

    public void PreItem()
    {
        Debug.Log("PreItem");
    }

    public void NextCategory()
    {
        Debug.Log("Next Category");
    }

    public void PreCategory()
    {
        Debug.Log("Pre Category");
    }

    /// <summary>
    /// Relies on the balance check made at the Buy tap. With currentItemBuy 0, no item is set, but
    /// coin is still saved and the effect plays.
    /// </summary>
    public void YesButton()
    {
        audioManager.select();
        switch (currentItemBuy)
        {
            case 1:
                coin = coin - (int)listPrice[0];
                CryptoPlayerPrefs.SetInt("item1", 1);
                break;
            case 2:
                coin = coin - (int)listPrice[1];
                CryptoPlayerPrefs.SetInt("item2", 1);
                break;
            case 3:
                coin = coin - (int)listPrice[2];
                CryptoPlayerPrefs.SetInt("item3", 1);
                break;
            case 4:
                coin = coin - (int)listPrice[3];
                CryptoPlayerPrefs.SetInt("item4", 1);
                break;
        }
        // The item flag and the new coin total are written and saved together.
        CryptoPlayerPrefs.SetInt("coin", coin);
        CryptoPlayerPrefs.Save();
        currentItemBuy = 0;
        effectBuyItem.SetActive(true);
        StartCoroutine(stopEffectBuyItem());
    }

    IEnumerator stopEffectBuyItem()
    {
        yield return new WaitForSeconds(0.8f);
        effectBuyItem.SetActive(false);
    }

    public void CancelButton()
    {
        audioManager.select();
        currentItemBuy = 0;
    }

    public void OkButton()
    {
        audioManager.select();
        notEnoughCoin.SetActive(false);
    }

    public void BackButton()
    {
        audioManager.select();
        // A null target falls back to Home.
        if (sceneBackReturn == null) {
            sceneBackReturn = "Home";
        }
        AdMobAndroid.hideBanner(true);
        Application.LoadLevel(sceneBackReturn);
    }
}
