/*
 * Connects OpenIAB billing events to an NGUI message panel and records in-app purchases in
 * PlayerPrefs. Start maps the SKU and starts the service with Google-only options.
 * billingSupportedEvent then sets _isInitialized, which the three buy methods check before asking
 * for a purchase. A successful purchase either adds gold to the float "CurrentGold" and sets a
 * per-SKU flag, or turns ads off. Restoring sets RestoreItem, queries the inventory, and lets the
 * query handlers either run RestoreItemProc or clear the flag; the per-SKU flags stop gold being
 * granted twice.
 */
#region

using System.Collections.Generic;
using OnePF;
using UnityEngine;

#endregion

/// <summary>
/// Monobehaviour testing the lib
/// </summary>
public class OpenIABTest : MonoBehaviour
{
    /// <summary>
    /// Mapped in Start to a Google Play product id and used as the only SKU in inventory queries.
    /// </summary>
    private const string SKU = "com.bravilin.driftunderground";
    public GameObject CloseButton;
    public GameObject MessageMenu;
    public UILabel MessageText;
    /// <summary>
    /// Cached from the last inventory query that returned a non-null result; RestoreItemProc and
    /// Consume read it.
    /// </summary>
    private Inventory _inventory;

    private bool _isInitialized; // Are we inited?

    private string _label = string.Empty; // Label displayed on UI screen

    /// <summary>
    /// Set only by RestoreMyAllItems so that an inventory result triggers RestoreItemProc; both
    /// query handlers clear it.
    /// </summary>
    private bool RestoreItem;

    #region Subcribing/unsubscribing to events

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static events from calling
    /// handlers while this component is disabled.
    /// </summary>
    private void OnEnable()
    {
        // Subscribe to billing events
        // In real app you will listen to these events all the time to react on purchase updated and other events
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    private void OnDisable()
    {
        // Remove all event handlers
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    #endregion

    #region Init

    private void Start()
    {
        // Maps the generic SKU to the store-specific id used on Google Play.
        OpenIAB.mapSku(SKU, OpenIAB_Android.STORE_GOOGLE, "driftunderground");

        const string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // Only the Google store is offered and preferred, purchase verification is skipped, and
        // the inventory is not checked during setup.
        var options = new Options
        {
            checkInventoryTimeoutMs = 20000,
            discoveryTimeoutMs = 10000,
            checkInventory = false,
            verifyMode = OptionsVerifyMode.VERIFY_SKIP,
            prefferedStoreNames = new[] {OpenIAB_Android.STORE_GOOGLE},
            availableStoreNames = new[] {OpenIAB_Android.STORE_GOOGLE},
            storeKeys = new Dictionary<string, string>
            {
                {OpenIAB_Android.STORE_GOOGLE, key}
            },
            storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
        };
        // Transmit options and start the service
        OpenIAB.init(options);
    }

    #endregion

    #region Unity GUI

    // Purchase button pressed
    public void Buy20Gold()
    {
        // Until billing reports support, buttons only show the connection error with a close
        // button instead of calling the store.
        if (_isInitialized)
        {
            MessageMenu.SetActive(true);
            MessageText.text = Localization.Get("PleaseWait");
            // The close button stays hidden until purchaseSucceededEvent or purchaseFailedEvent
            // shows it again, so the wait message cannot be dismissed early.
            CloseButton.SetActive(false);
            // The result arrives asynchronously through the purchase events, not as a return
            // value.
            OpenIAB.purchaseProduct("20000_gold", string.Empty);
        }
        else
        {
            MessageMenu.SetActive(true);
            MessageText.text = Localization.Get("ErrorConnection");
            CloseButton.SetActive(true);
        }
    }

    // Purchase button pressed
    public void Buy70Gold()
    {
        if (_isInitialized)
        {
            MessageMenu.SetActive(true);
            MessageText.text = Localization.Get("PleaseWait");
            CloseButton.SetActive(false);
            OpenIAB.purchaseProduct("70000_gold", string.Empty);
        }
        else
        {
            MessageMenu.SetActive(true);
            MessageText.text = Localization.Get("ErrorConnection");
            CloseButton.SetActive(true);
        }
    }

    // Purchase button pressed
    public void RemoveAds()
    {
        if (_isInitialized)
        {
            MessageMenu.SetActive(true);
            MessageText.text = Localization.Get("PleaseWait");
            CloseButton.SetActive(false);
            OpenIAB.purchaseProduct("remove_ads", string.Empty);
        }
        else
        {
            MessageMenu.SetActive(true);
            MessageText.text = Localization.Get("ErrorConnection");
            CloseButton.SetActive(true);
        }
    }

    // Consume button pressed
    public void Consume()
    {
        // The consume call below uses the purchase from _inventory as cached by an earlier query,
        // since the new query answers later through an event.
        OpenIAB.queryInventory(new[] {SKU});
        OpenIAB.consumeProduct(_inventory.GetPurchase("android.test.purchased"));
    }

    public void RestoreMyAllItems()
    {
        // Read and cleared by the inventory query handlers, which decide whether RestoreItemProc
        // runs.
        RestoreItem = true;
        MessageMenu.SetActive(true);
        MessageText.text = Localization.Get("PleaseWait");
        CloseButton.SetActive(false);
        OpenIAB.queryInventory(new[] {SKU});
    }

    private void RestoreItemProc()
    {
        if (_inventory != null)
        {
            List<Purchase> all_purchases = _inventory.GetAllPurchases();

            foreach (Purchase purchase in all_purchases)
            {
                // remove_ads has no PlayerPrefs flag, so DisableAds runs again on every restore
                // that finds it.
                if (purchase.Sku == "remove_ads")
                {
                    DisableAds();
                }

                // A gold pack flag of 1 means its gold was already granted. For example, with
                // CurrentGold 500 and flag 0, restoring 70000_gold gives 70500 and sets the flag,
                // and a second restore adds nothing.
                int now_buy = 0;
                now_buy = PlayerPrefs.GetInt("70000_gold", 0);
                if (purchase.Sku == "70000_gold" && now_buy == 0)
                {
                    PlayerPrefs.SetInt("70000_gold", 1);
                    float now_gold = PlayerPrefs.GetFloat("CurrentGold", 0f);
                    now_gold += 70000f;
                    PlayerPrefs.SetFloat("CurrentGold", now_gold);
                    BuyMoneyChangeText();
                }
                now_buy = PlayerPrefs.GetInt("20000_gold", 0);
                if (purchase.Sku == "20000_gold" && now_buy == 0)
                {
                    PlayerPrefs.SetInt("20000_gold", 1);
                    float now_gold = PlayerPrefs.GetFloat("CurrentGold", 0f);
                    now_gold += 20000f;
                    PlayerPrefs.SetFloat("CurrentGold", now_gold);
                    BuyMoneyChangeText();
                }
            }
        }

        // The success message is shown even when no inventory has been cached yet.
        MessageMenu.SetActive(true);
        MessageText.text = Localization.Get("Successfully");
        CloseButton.SetActive(true);
    }

    private void BuyMoneyChangeText()
    {
        // Refreshes the gold display through GameMenu on the "ScriptObj" object after CurrentGold
        // changes.
        var gameSet = GameObject.Find("ScriptObj").GetComponent<GameMenu>();
        // Unity's bool conversion on the component is false when it is missing or destroyed.
        if (gameSet)
        {
            gameSet.GoldSet();
        }
    }

    private void DisableAds()
    {
        // The "seko" pref is written before the ad component is told, so the setting persists even
        // if that component is absent.
        PlayerPrefs.SetInt("seko", 1);
        var gameSet = GameObject.Find("GoogleAds").GetComponent<GoogleMobileAdsScript>();
        if (gameSet)
        {
            gameSet.DisableAds();
        }
    }

    #endregion

    #region GUI event handlers

    private void billingSupportedEvent()
    {
        // The only place _isInitialized becomes true, which lets the buy methods call the store.
        _isInitialized = true;
    }

    /// <summary>
    /// Leaves _isInitialized false, so the buy buttons keep showing the connection error.
    /// </summary>
    private void billingNotSupportedEvent(string error)
    {
    }

    private void queryInventorySucceededEvent(Inventory inventory)
    {
        // A null result keeps the previously cached inventory.
        if (inventory != null)
        {
            _inventory = inventory;
        }

        if (RestoreItem)
        {
            RestoreItemProc();
        }
        // Cleared whether or not a restore ran, so a later ordinary query does not repeat it.
        RestoreItem = false;
    }

    private void queryInventoryFailedEvent(string error)
    {
        MessageMenu.SetActive(true);
        MessageText.text = Localization.Get("error");
        CloseButton.SetActive(true);
        // Clears the restore request so the next successful query does not run it.
        RestoreItem = false;
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    private void purchaseSucceededEvent(Purchase purchase)
    {
        CloseButton.SetActive(true);
        if (purchase.Sku == "remove_ads")
        {
            DisableAds();
        }
        // A direct purchase always adds gold (CurrentGold 500 becomes 70500) and sets the flag, so
        // a later restore of the same SKU grants nothing more.
        if (purchase.Sku == "70000_gold")
        {
            float now_gold = PlayerPrefs.GetFloat("CurrentGold", 0f);
            now_gold += 70000f;
            PlayerPrefs.SetFloat("CurrentGold", now_gold);
            PlayerPrefs.SetInt("70000_gold", 1);
            BuyMoneyChangeText();
        }
        if (purchase.Sku == "20000_gold")
        {
            float now_gold = PlayerPrefs.GetFloat("CurrentGold", 0f);
            PlayerPrefs.SetInt("20000_gold", 1);
            now_gold += 20000f;
            PlayerPrefs.SetFloat("CurrentGold", now_gold);
            BuyMoneyChangeText();
        }
        // The bracketed hex prefix is NGUI color markup that shows the text in yellow.
        MessageText.text = "[FFFF00]" + Localization.Get("PurchasedSuccessfully");
    }

    /// <summary>
    /// The panel was already shown by the buy method; this only re-enables closing and shows the
    /// error text.
    /// </summary>
    private void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        CloseButton.SetActive(true);
        MessageText.text = Localization.Get("error");
    }

    /// <summary>
    /// Successful and failed consumes do not change the UI or PlayerPrefs.
    /// </summary>
    private void consumePurchaseSucceededEvent(Purchase purchase)
    {
    }

    private void consumePurchaseFailedEvent(string error)
    {
    }

    #endregion
}
