// Stand-in for the in-app purchasing plug-in: only the Product that the store hands to Purchaser.fullfill
// after a payment. Nothing pays here, so nothing but a test's own call makes one.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;

        public Product(string id) => definition = new ProductDefinition { id = id };
    }
}
