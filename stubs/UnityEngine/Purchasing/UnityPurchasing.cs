// Stands in for Unity IAP (UnityEngine.Purchasing, the IStoreListener API). No store is reached:
// initialising answers at once with the products asked for, and every purchase answers unpaid
// (PaymentDeclined). Only a test's own call to TestStore.SetPaidForTest(true) makes a purchase
// come back as paid, and then its receipt still has to pass CrossPlatformValidator, which refuses it.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}

	public enum InitializationFailureReason
	{
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public interface IPurchasingModule
	{
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ProductDefinition
	{
		public string id;

		public ProductDefinition(string id)
		{
			this.id = id;
		}
	}

	public class Product
	{
		public ProductDefinition definition;
		public string receipt;

		public Product(ProductDefinition definition, string receipt)
		{
			this.definition = definition;
			this.receipt = receipt;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class ConfigurationBuilder
	{
		public readonly List<string> productIds = new List<string>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			productIds.Add(id);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			listener.OnInitialized(new TestStore(listener, builder.productIds), new TestStore.Extensions());
		}
	}

	/// The store behind the stand-in. Purchases answer unpaid unless a test has called SetPaidForTest.
	public class TestStore : IStoreController
	{
		public class Extensions : IExtensionProvider
		{
		}

		private static bool sPaid;
		private static int sTransaction;

		private readonly IStoreListener mListener;
		private readonly List<string> mProductIds;

		public static readonly List<string> PurchaseRequests = new List<string>();

		/// Test-only: whether the next purchases come back paid. The game never calls this.
		public static void SetPaidForTest(bool paid)
		{
			sPaid = paid;
		}

		public TestStore(IStoreListener listener, List<string> productIds)
		{
			mListener = listener;
			mProductIds = new List<string>(productIds);
		}

		public void InitiatePurchase(string productId)
		{
			PurchaseRequests.Add(productId);
			if (!mProductIds.Contains(productId))
			{
				mListener.OnPurchaseFailed(new Product(new ProductDefinition(productId), null), PurchaseFailureReason.ProductUnavailable);
				return;
			}
			if (!sPaid)
			{
				mListener.OnPurchaseFailed(new Product(new ProductDefinition(productId), null), PurchaseFailureReason.PaymentDeclined);
				return;
			}
			// a paid purchase carries the receipt of a store that signs nothing
			sTransaction++;
			string receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + sTransaction + "\",\"Payload\":\"\"}";
			mListener.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(productId), receipt)));
		}
	}
}
