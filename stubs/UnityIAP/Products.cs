// Stand-in for Unity IAP (UnityEngine.Purchasing): products, their definitions and the product collection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription,
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, ProductType type) : this(id, id, type)
        {
        }

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        // Two definitions are the same product when their ids match (HashSet<ProductDefinition> relies on it).
        public override bool Equals(object obj) => obj is ProductDefinition other && other.id == id;
        public override int GetHashCode() => id == null ? 0 : id.GetHashCode();
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; internal set; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
        public bool hasReceipt => !string.IsNullOrEmpty(receipt);

        internal Product(ProductDefinition definition, bool availableToPurchase)
        {
            this.definition = definition;
            this.availableToPurchase = availableToPurchase;
        }
    }

    public class ProductCollection
    {
        private readonly List<Product> _products = new List<Product>();

        public Product[] all => _products.ToArray();

        /// <summary>
        /// The lookup matches only ProductDefinition.id and gives null when nothing matches; the
        /// library's lookup also falls back to the store-specific id.
        /// </summary>
        public Product WithID(string id) => _products.FirstOrDefault(p => p.definition.id == id);

        internal void Add(Product product)
        {
            if (WithID(product.definition.id) == null)
                _products.Add(product);
        }
    }

    /// <summary>Store-specific ids of one product: { id, store name, ... }.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _storeToId = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
                _storeToId[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _storeToId.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
