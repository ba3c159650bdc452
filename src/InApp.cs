/*
 * Wraps Unity IAP behind one shared instance and a RESULT code. Init creates the instance,
 * registers every id as a consumable and starts store initialization; the store answers through
 * OnInitialized, which keeps the controller that Purchase needs, or through OnInitializeFailed.
 * Purchase hands the id to the store. The outcome comes back through ProcessPurchase, which
 * validates the receipt on the device, or through OnPurchaseFailed, which maps the failure reason.
 * Both report to the callback given to the latest Purchase call, and each store event appends a
 * line to the optional log Text.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

public class InApp : IStoreListener
{
	/// <summary>
	/// FAIL_INIT and FAIL_VerifyReceiptServer come from this class itself; the codes between them
	/// mirror PurchaseFailureReason members one to one.
	/// </summary>
	public enum RESULT {
		FAIL = -1,
		SUCCESS = 0,
		FAIL_INIT = 1,
		FAIL_DuplicateTransaction = 2,
		FAIL_ExistingPurchasePending = 3,
		FAIL_PaymentDeclined = 4,
		FAIL_ProductUnavailable = 5,
		FAIL_PurchasingUnavailable = 6,
		FAIL_SignatureInvalid = 7,
		FAIL_Unknown = 8,
		FAIL_UserCancelled = 9,
		FAIL_VerifyReceiptServer = 10,
	}

	public delegate void OnPurchaseInitialize(RESULT result);
    public delegate void OnPurchaseResult(String productId, RESULT result);

	/// <summary>
	/// Stays null until OnInitialized runs; Purchase treats null as not ready.
	/// </summary>
	private UnityEngine.Purchasing.IStoreController mStoreController;
	static private InApp mInstance;
    /// <summary>
    /// Each Purchase call overwrites this, so only the latest caller hears results.
    /// </summary>
    OnPurchaseResult mCallbackPurchase;
    OnPurchaseInitialize mCallbackInitialize;

    private Text mLog = null;

    /// <summary>
    /// Null ids are ignored, and once an instance exists later calls do nothing, so their callbacks
    /// and log are dropped.
    /// </summary>
    static public void Init(String[] productIds, Text log, OnPurchaseInitialize callbackInitialize, OnPurchaseResult callbackPurchase)
	{
        if (productIds == null)
            return;

        if (mInstance == null) {
			mInstance = new InApp(productIds, log, callbackInitialize, callbackPurchase);
		}
	}

    public InApp(String[] productIds, Text log, OnPurchaseInitialize callbackInitialize, OnPurchaseResult callbackPurchase)
	{
        if (productIds == null)
            return;

        mCallbackInitialize = callbackInitialize;
        mCallbackPurchase = callbackPurchase;
        mLog = log;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		for (int i = 0; i < productIds.Length; i++)
			builder.AddProduct(productIds[i], ProductType.Consumable);

		// Initialization is asynchronous: this object is the listener, and the outcome arrives
		// later through OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);

		// Init assigns mInstance as well; on both paths the first instance created stays the
		// shared one.
		if(mInstance == null)
		{
			mInstance = this;
		}
	}

	/// <summary>
	/// Before the controller exists, the callback runs at once with a null product id and
	/// FAIL_INIT; otherwise the store delivers the result later.
	/// </summary>
	public static void Purchase(String productId, OnPurchaseResult callbackPurchase)
	{
		if (mInstance != null && mInstance.mStoreController != null) {
            mInstance.mCallbackPurchase = callbackPurchase;
			mInstance.mStoreController.InitiatePurchase (productId);
		}
	    else
	    {
            if(callbackPurchase != null)
                callbackPurchase(null, RESULT.FAIL_INIT);
	    }
	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
        if (mLog != null)
            mLog.text += "OnInitialized()\n";
        
        if (mCallbackInitialize != null)
            mCallbackInitialize(RESULT.SUCCESS);

        mStoreController = controller;
	}
	
	public void OnInitializeFailed(UnityEngine.Purchasing.InitializationFailureReason error)
	{
		if (mLog != null)
            mLog.text += ("OnInitializeFailed() : " + error + "\n");


        if (mCallbackInitialize != null)
            mCallbackInitialize(RESULT.FAIL);
    }

	public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, UnityEngine.Purchasing.PurchaseFailureReason p)
	{
        if (mLog != null)
            mLog.text += ("OnPurchaseFailed()\n");

        // Failures are dropped when no purchase callback is set; any reason not listed maps to
        // plain FAIL.
        if (mInstance != null && mInstance.mCallbackPurchase != null)
        {
            switch(p)
            {
                case UnityEngine.Purchasing.PurchaseFailureReason.DuplicateTransaction:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_DuplicateTransaction);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.ExistingPurchasePending:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_ExistingPurchasePending);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.PaymentDeclined:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_PaymentDeclined);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.ProductUnavailable:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_ProductUnavailable);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.PurchasingUnavailable:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_PurchasingUnavailable);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.SignatureInvalid:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_SignatureInvalid);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.Unknown:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_Unknown);
                    return;
                case UnityEngine.Purchasing.PurchaseFailureReason.UserCancelled:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL_UserCancelled);
                    return;
                default:
                    mInstance.mCallbackPurchase(i.definition.id, RESULT.FAIL);
                    return;
            }
        }
    }

    /// <summary>
    /// Every path returns Complete, so the store treats the transaction as finished even when
    /// validation fails, and it is not delivered again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (mLog != null)
            mLog.text += "ProcessPurchase()\n";

        bool validPurchase = true;

        #region Receipt validation
        // The receipt is checked on the device against the tangle data and this app's identifier;
        // an invalid receipt throws IAPSecurityException.
        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
        try
        {
            // On Google Play, result has a single product ID.
            // On Apple stores, receipts contain multiple products.
            var result = validator.Validate(e.purchasedProduct.receipt);
            // For informational purposes, we list the receipt(s)
            Debug.Log("Receipt is valid. Contents:");
            foreach (IPurchaseReceipt productReceipt in result)
            {
                Debug.Log(productReceipt.productID + ", " +
                    productReceipt.purchaseDate + ", " +
                    productReceipt.transactionID
                    );

                // The callback fires once per receipt entry, so a receipt that lists several
                // products reports SUCCESS several times.
                if (mInstance.mCallbackPurchase != null)
                    mInstance.mCallbackPurchase(productReceipt.productID, RESULT.SUCCESS);

            }
        }
        catch (IAPSecurityException)
        {
            Debug.Log("Invalid receipt, not unlocking content");
            validPurchase = false;
        }
        #endregion

        // validPurchase turns false only in the catch block, and the failure is reported under the
        // purchased product's id.
        if (!validPurchase && mInstance.mCallbackPurchase != null)
            mInstance.mCallbackPurchase(e.purchasedProduct.definition.id, RESULT.FAIL_VerifyReceiptServer);

        return PurchaseProcessingResult.Complete;
    }
}
