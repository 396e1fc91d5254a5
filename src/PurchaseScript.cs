using UnityEngine;
using System;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener for the single gem doubler product, which also grants no-ads.
/// </summary>
public class PurchaseScript : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Static so a later instance's Start skips initialization once an earlier one has succeeded.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
	public GameObject purchaseGemDoubleConfirm;
	public GameObject gemDoublerText;
	public GameObject gemPos;
	public GameObject explosionGroup;
	IStoreController storeController;


	//ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID 

	//ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID ANDROID 


	private static string doubleGems = "consumable";//gems

	/// <summary>
	/// Google Play's own ID for the product registered under doubleGems.
	/// </summary>
	private static string doubleGemsGooglePlay = "gem_doubler_01";//gems

	private static string testGooglePlay = "com.unity3d.storeguidedemo";








	// Use this for initialization
	void Start () 
	{
		if (m_StoreController == null) 
		{
			InitializePurchasing ();
		}//end if

		// Initialization finishes asynchronously in OnInitialized, so this check is skipped on the
		// Start that first calls InitializePurchasing.
		if (m_StoreController != null)
		{
			//If product is bought, gem doubler activated
			Product gemDoubler = m_StoreController.products.WithID(doubleGemsGooglePlay);//gets the product information from the store

			//checking the transaction in the store, and if it is true, the gem doubler will still be activated.
			if (gemDoubler != null && gemDoubler.hasReceipt)//has receipt implies that the customer bought the thing
			{
				// A receipt restores both prefs flags, so gem doubling and no-ads are always
				// granted together.
				PlayerPrefs.SetFloat ("ActivateGemDouble", 1);//set floaat to 1, gem doubler activated
				PlayerPrefs.SetFloat ("NoAdsActivate", 1);
			}//end if
		}//end if
	}//end void Start
	
	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{ return; }//end if

		// Registers doubleGems as a consumable, mapped to the Google Play ID on that store.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(doubleGems, ProductType.Consumable, new IDs()
			{
				{ doubleGemsGooglePlay, GooglePlay.Name },
			}//end IDs()
		);
		// Asynchronous; the result arrives in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);

	}

	//checks if purchasing has been initialized
	private bool IsInitialized()
	{
		// Both handles are set together in OnInitialized, so either being null means the store is
		// not ready.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
		
	//starts the purchase of the gem doubler
	public void ActivateGemDoubler() 
	{
		// Buys by the generic product ID; the store mapping given in InitializePurchasing supplies
		// the store's own ID.
		BuyProductID (doubleGems);

	}

	void BuyProductID(string productId)
	{
		try
		{
			if(IsInitialized())
			{
				Product product = m_StoreController.products.WithID(productId);

				// If the look up found a product for this device's store and that product is ready to be sold ... 
				if(product != null && product.availableToPurchase)
				{
					Debug.Log (string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
					// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
					m_StoreController.InitiatePurchase(product);
				}//end if
				else
				{
					Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}//end else
			}//end if
			// Otherwise ...
			else
			{
				// ... report the product look-up failure situation  
				Debug.Log("BuyProductID FAIL. Not initialized.");
			}
		}
		// Complete the unexpected exception handling ...
		catch (Exception e)
		{
			// ... by reporting any unexpected exception for later diagnosis.
			Debug.Log ("BuyProductID: FAIL. Exception during purchase. " + e);
		}
	}


	//will allow players to restore their previous transactions
	public void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// If we are running on an Apple device ... 
		//only relevent for apple stuff
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			Debug.Log("RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}


	//this method is called when unitypurchasing is successfully initialized
	//The control - a UnityEngine.Purchasing.IStoreController instance. Use this for buying products. The container - a UnityEngine.Purchasing.IExtensionProvider instance. Use this when working with transactions from a particular store.
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}

	//called when initialization fails
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// The store handles stay null, so later purchase and restore calls only log a failure.
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

	//called when purchases are complete and unityPurchasing has recieved a valid receipt
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{
		// A consumable product has been purchased by this user.
		if (String.Equals(args.purchasedProduct.definition.id, doubleGems, StringComparison.Ordinal)) 
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			print ("Gem Doubler Activated!!!");
			// The same prefs flags Start sets from a receipt, so the effect persists across
			// launches.
			PlayerPrefs.SetFloat ("ActivateGemDouble", 1);//activates the parts of the prgorgram that are for gTE DOUBLER
			// Spawns explosionGroup at the fixed position (0, -1.8).
			Instantiate(explosionGroup, new Vector2(0, -1.8f), Quaternion.identity);

			// Picked up and cleared by SecondSoundControl on its next Update.
			SecondSoundControl.purchaseGemActivate = true;


			PlayerPrefs.SetFloat ("NoAdsActivate", 1);
			// Hides the purchase confirmation once the product is granted.
			purchaseGemDoubleConfirm.SetActive(false);
		}//end if
		// Or ... an unknown product has been purchased by this user. Fill in additional products here....
		else 
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}//end else

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}

	//If the purchase fails
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) 
	{
		// Logs the store-specific ID rather than the generic product ID.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

}//end PurchaseScript
