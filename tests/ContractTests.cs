/*
 * Serializes five linked entities with DataContractSerializer and checks the XML contract and the
 * round trip. The root must carry the SilverlightApplication2.Web namespace, and its child
 * elements must be exactly the properties marked DataMember, so association collections must not
 * appear. Each entity is then read back from the same stream and must match the original in
 * identity and in every data member value.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using System.Xml.Linq;
using SilverlightApplication2.Web;
using Xunit;

public class ContractTests
{
    [Fact]
    public void J9_EntitiesWriteTheirDataMembersOnlyAndReadBackEqual()
    {
        var customer = new Customer { CustomerID = "ALFKI" };
        var category = new Category { CategoryID = 1 };
        var product = new Product { ProductID = 11, ProductName = "Chai", UnitPrice = 18m, Category = category };
        var order = new Order { OrderID = 10248, Customer = customer, OrderDate = new DateTime(1996, 7, 4), Freight = 32.38m };
        var line = new Order_Detail { Order = order, Product = product, Quantity = 12, Discount = 0.15f };

        // The entities are linked before writing so that foreign keys such as CustomerID and
        // CategoryID hold values and get serialized.
        foreach (Entity entity in new Entity[] { customer, category, product, order, line })
        {
            var serializer = new DataContractSerializer(entity.GetType());
            var stream = new MemoryStream();
            serializer.WriteObject(stream, entity);
            stream.Position = 0;
            XElement root = XElement.Load(stream);
            PropertyInfo[] members = entity.GetType().GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute))).ToArray();

            Assert.Equal("http://schemas.datacontract.org/2004/07/SilverlightApplication2.Web", root.Name.NamespaceName);
            // Both name lists are sorted, so element order is ignored, but any extra or missing
            // element fails.
            Assert.Equal(members.Select(p => p.Name).Order(), root.Elements().Select(e => e.Name.LocalName).Order());
            // The stream is rewound again because writing and loading it as XElement left the
            // position at the end.
            stream.Position = 0;
            var copy = (Entity)serializer.ReadObject(stream);
            // For Order_Detail this only passes if its two-part identity compares by value; a
            // reference comparison would fail because the copy is a new object.
            Assert.Equal(entity.GetIdentity(), copy.GetIdentity());
            foreach (PropertyInfo member in members)
            {
                Assert.Equal(member.GetValue(entity), member.GetValue(copy));
            }
        }
    }
}
