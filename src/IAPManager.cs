using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener that registers every consumable, starts purchases and adds each bought amount
/// to a PlayerPrefs total. The controller and extensions are static, so they outlive this component
/// and are shared by every later instance.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in each Awake, so the instance that awoke most recently is the one returned.
    /// </summary>
    public static IAPManager Instance { get; set; }

    private static IStoreController m_StoreController; //控制器
    private static IExtensionProvider m_StoreExtensionProvider;  

    /// <summary>
    /// These IDs must match the store listings character for character, including the "fules"
    /// spelling. A mismatch makes WithID return null, or sends the purchase to the unrecognized
    /// branch. Each tier needs four matching places: this constant, an AddProduct call, a Buy
    /// method and a ProcessPurchase branch.
    /// </summary>
    public static string PRODUCT_1000_COIN = "com.galaxyattack.space.aircraft.coins1000";
    public static string PRODUCT_5000_COIN = "com.galaxyattack.space.aircraft.coins5000";
    public static string PRODUCT_10000_COIN = "com.galaxyattack.space.aircraft.coins10k";
    public static string PRODUCT_25000_COIN = "com.galaxyattack.space.aircraft.coins25k";
    public static string PRODUCT_50000_COIN = "com.galaxyattack.space.aircraft.coins50k";
    public static string PRODUCT_100000_COIN = "com.galaxyattack.space.aircraft.coins100k";

    public static string PRODUCT_1000_Gears = "com.galaxyattack.space.aircraft.gears1k";
    public static string PRODUCT_5000_Gears = "com.galaxyattack.space.aircraft.gears5k";
    public static string PRODUCT_10000_Gears = "com.galaxyattack.space.aircraft.gears10k";
    public static string PRODUCT_25000_Gears = "com.galaxyattack.space.aircraft.gears25k";
    public static string PRODUCT_50000_Gears = "com.galaxyattack.space.aircraft.gears50k";
    public static string PRODUCT_100000_Gears = "com.galaxyattack.space.aircraft.gears100k";

    public static string PRODUCT_100_Fuels = "com.galaxyattack.space.aircraft.fules100";
    public static string PRODUCT_500_Fuels = "com.galaxyattack.space.aircraft.fules500";
    public static string PRODUCT_1000_Fuels = "com.galaxyattack.space.aircraft.fules1k";
    public static string PRODUCT_2000_Fuels = "com.galaxyattack.space.aircraft.fules2k";
    public static string PRODUCT_5000_Fuels = "com.galaxyattack.space.aircraft.fules5k";
    public static string PRODUCT_10000_Fuels = "com.galaxyattack.space.aircraft.fules10k";

    public static string PRODUCT_500_Nuts = "com.galaxyattack.space.aircraft.nuts500";
    public static string PRODUCT_1000_Nuts = "com.galaxyattack.space.aircraft.nuts1k";
    public static string PRODUCT_5000_Nuts = "com.galaxyattack.space.aircraft.nuts5k";
    public static string PRODUCT_10000_Nuts = "com.galaxyattack.space.aircraft.nuts10k";
    public static string PRODUCT_25000_Nuts = "com.galaxyattack.space.aircraft.nuts25k";
    public static string PRODUCT_50000_Nuts = "com.galaxyattack.space.aircraft.nuts50k";

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // A null controller means no earlier instance finished initializing, including after
        // OnInitializeFailed, so a later instance tries again here.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Returns early only once OnInitialized has run. Until that callback arrives IsInitialized
    /// stays false, so a second call before then starts another initialization.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // Each product is added under a single ID for all stores, so its storeSpecificId is the
        // same as definition.id.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        //添加商品  
        builder.AddProduct(PRODUCT_1000_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5000_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10000_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_25000_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_50000_COIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_100000_COIN, ProductType.Consumable);

        builder.AddProduct(PRODUCT_1000_Gears, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5000_Gears, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10000_Gears, ProductType.Consumable);
        builder.AddProduct(PRODUCT_25000_Gears, ProductType.Consumable);
        builder.AddProduct(PRODUCT_50000_Gears, ProductType.Consumable);
        builder.AddProduct(PRODUCT_100000_Gears, ProductType.Consumable);

        builder.AddProduct(PRODUCT_100_Fuels, ProductType.Consumable);
        builder.AddProduct(PRODUCT_500_Fuels, ProductType.Consumable);
        builder.AddProduct(PRODUCT_1000_Fuels, ProductType.Consumable);
        builder.AddProduct(PRODUCT_2000_Fuels, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5000_Fuels, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10000_Fuels, ProductType.Consumable);

        builder.AddProduct(PRODUCT_500_Nuts, ProductType.Consumable);
        builder.AddProduct(PRODUCT_1000_Nuts, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5000_Nuts, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10000_Nuts, ProductType.Consumable);
        builder.AddProduct(PRODUCT_25000_Nuts, ProductType.Consumable);
        builder.AddProduct(PRODUCT_50000_Nuts, ProductType.Consumable);

        // Asynchronous. The result comes back through OnInitialized or OnInitializeFailed on this
        // instance.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both fields are set together in OnInitialized, so this is true exactly when that
        // callback has run.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Each Buy method only chooses an ID. All checks and the store call are in BuyProductID.
    /// </summary>
    public void Buy_1000_Coin()
    {
        BuyProductID(PRODUCT_1000_COIN);
    }
    public void Buy_5000_Coin()
    {
        BuyProductID(PRODUCT_5000_COIN);
    }
    public void Buy_10000_Coin()
    {
        BuyProductID(PRODUCT_10000_COIN);
    }
    public void Buy_25000_Coin()
    {
        BuyProductID(PRODUCT_25000_COIN);
    }
    public void Buy_50000_Coin()
    {
        BuyProductID(PRODUCT_50000_COIN);
    }
    public void Buy_100000_Coin()
    {
        BuyProductID(PRODUCT_100000_COIN);
    }

    public void Buy_1000_Gears()
    {
        BuyProductID(PRODUCT_1000_Gears);
    }
    public void Buy_5000_Gears()
    {
        BuyProductID(PRODUCT_5000_Gears);
    }
    public void Buy_10000_Gears()
    {
        BuyProductID(PRODUCT_10000_Gears);
    }
    public void Buy_25000_Gears()
    {
        BuyProductID(PRODUCT_25000_Gears);
    }
    public void Buy_50000_Gears()
    {
        BuyProductID(PRODUCT_50000_Gears);
    }
    public void Buy_100000_Gears()
    {
        BuyProductID(PRODUCT_100000_Gears);
    }

    public void Buy_100_Fuels()
    {
        BuyProductID(PRODUCT_100_Fuels);
    }
    public void Buy_500_Fuels()
    {
        BuyProductID(PRODUCT_500_Fuels);
    }
    public void Buy_1000_Fuels()
    {
        BuyProductID(PRODUCT_1000_Fuels);
    }
    public void Buy_2000_Fuels()
    {
        BuyProductID(PRODUCT_2000_Fuels);
    }
    public void Buy_5000_Fuels()
    {
        BuyProductID(PRODUCT_5000_Fuels);
    }
    public void Buy_10000_Fuels()
    {
        BuyProductID(PRODUCT_10000_Fuels);
    }

    public void Buy_500_Nuts()
    {
        BuyProductID(PRODUCT_500_Nuts);
    }
    public void Buy_1000_Nuts()
    {
        BuyProductID(PRODUCT_1000_Nuts);
    }
    public void Buy_5000_Nuts()
    {
        BuyProductID(PRODUCT_5000_Nuts);
    }
    public void Buy_10000_Nuts()
    {
        BuyProductID(PRODUCT_10000_Nuts);
    }
    public void Buy_25000_Nuts()
    {
        BuyProductID(PRODUCT_25000_Nuts);
    }
    public void Buy_50000_Nuts()
    {
        BuyProductID(PRODUCT_50000_Nuts);
    }

    /// <summary>
    /// 发起商品购买
    /// </summary>
    private void BuyProductID(string productId)
    {
        // Before initialization, or for an ID that was not registered or that the store does not
        // offer, this only logs. No failure callback is raised and the player is not told.
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Returns at once. The outcome arrives later in ProcessPurchase or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        // From here on IsInitialized is true and BuyProductID can reach the store.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    // 调用OnInitializeFailed的商店监听器  
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // The fields stay null, so every purchase attempt logs "Not initialized" until a later
        // instance retries in Start.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Called by Unity IAP for each successful purchase. It is also called, once initialization
    /// completes, for purchases left unfinished in an earlier session. The grant is chosen by an
    /// exact, case-sensitive match on definition.id.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Fabric Answers - tracking IAP.
        string[] product_name = args.purchasedProduct.definition.storeSpecificId.Split('.');
        // The event name is the last dot-separated part of the ID, so
        // "com.galaxyattack.space.aircraft.coins1000" logs "BUY-IAP-coins1000". Split always
        // returns at least one element, so this index is valid even for an ID without dots.
        Fabric.Answers.Answers.LogCustom("BUY-IAP-" + product_name[product_name.Length - 1]);

        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_COIN, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 1000 coins to the player's in-game score.
            int count = PlayerPrefs.GetInt("Coin");
            count += 1000;
            PlayerPrefs.SetInt("Coin", count);
            // The first argument runs 9 to 14 by tier within each currency. The second is a
            // per-currency tag: "IAP_C" coins, "IAP_S" gears, "IAP_F" fuel, "IAP_N" nuts.
            UI_Controller.Inst.IAP_Animation(9, "IAP_C");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_COIN, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 5000 coins to the player's in-game score.
            int count = PlayerPrefs.GetInt("Coin");
            count += 5000;
            PlayerPrefs.SetInt("Coin", count);
            UI_Controller.Inst.IAP_Animation(10, "IAP_C");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10000_COIN, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 10000 coins to the player's in-game score.
            int count = PlayerPrefs.GetInt("Coin");
            count += 10000;
            PlayerPrefs.SetInt("Coin", count);
            UI_Controller.Inst.IAP_Animation(11, "IAP_C");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_25000_COIN, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 25000 coins to the player's in-game score.
            int count = PlayerPrefs.GetInt("Coin");
            count += 25000;
            PlayerPrefs.SetInt("Coin", count);
            UI_Controller.Inst.IAP_Animation(12, "IAP_C");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_50000_COIN, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 50000 coins to the player's in-game score.
            int count = PlayerPrefs.GetInt("Coin");
            count += 50000;
            PlayerPrefs.SetInt("Coin", count);
            UI_Controller.Inst.IAP_Animation(13, "IAP_C");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100000_COIN, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 100000 coins to the player's in-game score.
            int count = PlayerPrefs.GetInt("Coin");
            count += 100000;
            PlayerPrefs.SetInt("Coin", count);
            UI_Controller.Inst.IAP_Animation(14, "IAP_C");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_Gears, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 1000 gears to the player's stock.
            int count = PlayerPrefs.GetInt("Setting");
            count += 1000;
            PlayerPrefs.SetInt("Setting", count);
            UI_Controller.Inst.IAP_Animation(9, "IAP_S");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_Gears, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 5000 gears to the player's stock.
            int count = PlayerPrefs.GetInt("Setting");
            count += 5000;
            PlayerPrefs.SetInt("Setting", count);
            UI_Controller.Inst.IAP_Animation(10, "IAP_S");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10000_Gears, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 10000 gears to the player's stock.
            int count = PlayerPrefs.GetInt("Setting");
            count += 10000;
            PlayerPrefs.SetInt("Setting", count);
            UI_Controller.Inst.IAP_Animation(11, "IAP_S");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_25000_Gears, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 25000 gears to the player's stock.
            int count = PlayerPrefs.GetInt("Setting");
            count += 25000;
            PlayerPrefs.SetInt("Setting", count);
            UI_Controller.Inst.IAP_Animation(12, "IAP_S");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_50000_Gears, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 50000 gears to the player's stock.
            int count = PlayerPrefs.GetInt("Setting");
            count += 50000;
            PlayerPrefs.SetInt("Setting", count);
            UI_Controller.Inst.IAP_Animation(13, "IAP_S");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100000_Gears, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 100000 gears to the player's stock.
            int count = PlayerPrefs.GetInt("Setting");
            count += 100000;
            PlayerPrefs.SetInt("Setting", count);
            UI_Controller.Inst.IAP_Animation(14, "IAP_S");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100_Fuels, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 100 fuel to the player's stock.
            int count = PlayerPrefs.GetInt("Life");
            count += 100;
            PlayerPrefs.SetInt("Life", count);
            UI_Controller.Inst.IAP_Animation(9, "IAP_F");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_500_Fuels, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 500 fuel to the player's stock.
            int count = PlayerPrefs.GetInt("Life");
            count += 500;
            PlayerPrefs.SetInt("Life", count);
            UI_Controller.Inst.IAP_Animation(10, "IAP_F");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_Fuels, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 1000 fuel to the player's stock.
            int count = PlayerPrefs.GetInt("Life");
            count += 1000;
            PlayerPrefs.SetInt("Life", count);
            UI_Controller.Inst.IAP_Animation(11, "IAP_F");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2000_Fuels, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 2000 fuel to the player's stock.
            int count = PlayerPrefs.GetInt("Life");
            count += 2000;
            PlayerPrefs.SetInt("Life", count);
            UI_Controller.Inst.IAP_Animation(12, "IAP_F");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_Fuels, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 5000 fuel to the player's stock.
            int count = PlayerPrefs.GetInt("Life");
            count += 5000;
            PlayerPrefs.SetInt("Life", count);
            UI_Controller.Inst.IAP_Animation(13, "IAP_F");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10000_Fuels, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 10000 fuel to the player's stock.
            int count = PlayerPrefs.GetInt("Life");
            count += 10000;
            PlayerPrefs.SetInt("Life", count);
            UI_Controller.Inst.IAP_Animation(14, "IAP_F");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }

        else  if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_500_Nuts, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 500 nuts to the player's stock.
            int count = PlayerPrefs.GetInt("Nuts");
            count += 500;
            PlayerPrefs.SetInt("Nuts", count);
            UI_Controller.Inst.IAP_Animation(9, "IAP_N");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_Nuts, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 1000 nuts to the player's stock.
            int count = PlayerPrefs.GetInt("Nuts");
            count += 1000;
            PlayerPrefs.SetInt("Nuts", count);
            UI_Controller.Inst.IAP_Animation(10, "IAP_N");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_Nuts, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 5000 nuts to the player's stock.
            int count = PlayerPrefs.GetInt("Nuts");
            count += 5000;
            PlayerPrefs.SetInt("Nuts", count);
            UI_Controller.Inst.IAP_Animation(11, "IAP_N");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10000_Nuts, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 10000 nuts to the player's stock.
            int count = PlayerPrefs.GetInt("Nuts");
            count += 10000;
            PlayerPrefs.SetInt("Nuts", count);
            UI_Controller.Inst.IAP_Animation(12, "IAP_N");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_25000_Nuts, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 25000 nuts to the player's stock.
            int count = PlayerPrefs.GetInt("Nuts");
            count += 25000;
            PlayerPrefs.SetInt("Nuts", count);
            UI_Controller.Inst.IAP_Animation(13, "IAP_N");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }
        // A consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_50000_Nuts, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The consumable item has been successfully purchased, add 50000 nuts to the player's stock.
            int count = PlayerPrefs.GetInt("Nuts");
            count += 50000;
            PlayerPrefs.SetInt("Nuts", count);
            UI_Controller.Inst.IAP_Animation(14, "IAP_N");
            AudioManager.instance.PlayOneShotClip(AudioManager.instance.buy);
        }

        // Or ... an unknown product has been purchased by this user.
        else
        {
            // Nothing is granted, yet the method still returns Complete below, so the store treats
            // this purchase as finished and will not deliver it again. The same holds for every
            // branch above: the grant must be written before returning.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and
        // when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs. No balance changes and nothing is shown to the player.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        //  A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing   
        //  this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
