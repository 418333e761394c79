// Stands in for Unity IAP (namespace UnityEngine.Purchasing): only the members Purchaser.cs calls.
// There is no store. Initialization answers at once with the added products; a purchase answers
// unpaid (OnPurchaseFailed) unless a test has set UnityPurchasing.answersPaid, which nothing in the
// game or the example sets.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
	}

	public enum PurchaseProcessingResult
	{
		Complete,
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
	}

	public enum InitializationFailureReason
	{
		AppNotKnown,
		NoProductsAvailable,
		PurchasingUnavailable,
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule
	{
		private StandardPurchasingModule()
		{
		}

		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	/// <summary>
	/// Store-specific product identifiers, filled by a collection initializer: { id, storeName }.
	/// </summary>
	public class IDs : IEnumerable
	{
		private readonly Dictionary<string, string> idsByStore = new Dictionary<string, string>();

		public void Add(string id, string store)
		{
			idsByStore[store] = id;
		}

		public IEnumerator GetEnumerator()
		{
			return idsByStore.GetEnumerator();
		}
	}

	public class ProductDefinition
	{
		public string id { get; private set; }

		internal ProductDefinition(string id)
		{
			this.id = id;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }

		public bool availableToPurchase { get; private set; }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; private set; }

		internal ProductCollection(Product[] all)
		{
			this.all = all;
		}

		/// <summary>
		/// The product with this id, or null.
		/// </summary>
		public Product WithID(string id)
		{
			foreach (var product in all)
			{
				if (product.definition.id == id)
				{
					return product;
				}
			}
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		private ConfigurationBuilder()
		{
		}

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.Add(new Product(new ProductDefinition(id)));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// Test-only: while true, InitiatePurchase answers paid (ProcessPurchase). Starts false; a test
		/// that sets it sets it back.
		/// </summary>
		public static bool answersPaid { get; set; }

		/// <summary>
		/// Answers at once: OnInitialized with a controller holding the added products.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var controller = new StoreController(listener, new ProductCollection(builder.products.ToArray()));
			listener.OnInitialized(controller, new ExtensionProvider());
		}

		private class ExtensionProvider : IExtensionProvider
		{
		}

		private class StoreController : IStoreController
		{
			private readonly IStoreListener listener;

			public ProductCollection products { get; private set; }

			public StoreController(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			/// <summary>
			/// Answers at once: unpaid (OnPurchaseFailed) unless answersPaid is set.
			/// </summary>
			public void InitiatePurchase(Product product)
			{
				if (answersPaid)
				{
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}
