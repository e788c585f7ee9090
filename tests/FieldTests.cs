/*
 * Drives entity setters through reflection and records the PropertyChanging and PropertyChanged
 * notices they raise. Each notice notes whether the new value was already readable at that moment.
 * Ordinary data members must give "changing" before the write and "changed" after it. Keys must
 * give only "changed". Length and required limits must throw ValidationException and keep the
 * prior value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.ServiceModel.DomainServices.Client;
using SilverlightApplication2.Web;
using Xunit;

public class FieldTests
{
    // Writes one property as a caller would and returns the notices, each with whether the new
    // value could already be read when it was raised.
    private static List<string> Write(Entity entity, string name, object value)
    {
        PropertyInfo property = entity.GetType().GetProperty(name);
        var notices = new List<string>();
        // Reading the property inside the handler gives False if the event fires before the field
        // is written and True after, which fixes the expected order.
        entity.PropertyChanging += (s, e) => notices.Add($"changing {e.PropertyName} {Equals(property.GetValue(s), value)}");
        entity.PropertyChanged += (s, e) => notices.Add($"changed {e.PropertyName} {Equals(property.GetValue(s), value)}");
        // DoNotWrapExceptions lets ValidationException escape unwrapped instead of as
        // TargetInvocationException, which Assert.Throws in AssertRefused needs.
        property.SetValue(entity, value, BindingFlags.DoNotWrapExceptions, null, null, null);
        Assert.Equal(value, property.GetValue(entity));
        return notices;
    }

    private static void AssertDataMembers(Func<Entity> create, params (string Name, object Value)[] fields)
    {
        foreach ((string name, object value) in fields)
        {
            // Each field is written on a fresh entity, so handlers left from earlier writes add no
            // notices. The fresh entity's default also differs from each test value, for example
            // false before Discontinued is set to true. An equal value would likely raise no
            // notices, as the shown setters return early.
            Assert.Equal(new[] { $"changing {name} False", $"changed {name} True" }, Write(create(), name, value));
        }
    }

    private static void AssertKey(Entity entity, string name, object value)
    {
        // A single write on a fresh entity, so exactly one notice, "changed", is expected.
        Assert.Equal(new[] { $"changed {name} True" }, Write(entity, name, value));
    }

    // A value one over the limit is refused and the value at the limit stays.
    private static void AssertRefused(Entity entity, string name, object accepted, object refused)
    {
        Write(entity, name, accepted);
        // The refused write throws inside SetValue, so the read-back check in Write is not reached
        // for it.
        Assert.Throws<ValidationException>(() => Write(entity, name, refused));
        Assert.Equal(accepted, entity.GetType().GetProperty(name).GetValue(entity));
    }

    private static void AssertMaxLength(Entity entity, params (string Name, int Max)[] limits)
    {
        foreach ((string name, int max) in limits)
        {
            // For ShipCity with a limit of 15, fifteen x characters are accepted and sixteen are
            // refused.
            AssertRefused(entity, name, new string('x', max), new string('x', max + 1));
        }
    }

    [Fact]
    public void J1_OrderHeaderReadsBackWithNoticesAndRefusesOverlongValues()
    {
        AssertDataMembers(() => new Order(),
            ("CustomerID", "ALFKI"), ("EmployeeID", 5), ("Freight", 32.38m), ("OrderDate", new DateTime(1996, 7, 4)),
            ("RequiredDate", new DateTime(1996, 8, 1)), ("ShippedDate", new DateTime(1996, 7, 16)), ("ShipName", "Vins et alcools"),
            ("ShipAddress", "59 rue de l'Abbaye"), ("ShipCity", "Reims"), ("ShipRegion", "Marne"), ("ShipPostalCode", "51100"),
            ("ShipCountry", "France"), ("ShipVia", 3));
        AssertKey(new Order(), "OrderID", 10248);
        AssertMaxLength(new Order(),
            ("CustomerID", 5), ("ShipName", 40), ("ShipAddress", 60), ("ShipCity", 15), ("ShipRegion", 15), ("ShipCountry", 15), ("ShipPostalCode", 10));
    }

    [Fact]
    public void J2_ProductReadsBackWithNoticesAndRefusesMissingOrOverlongNames()
    {
        AssertDataMembers(() => new Product(),
            ("ProductName", "Chai"), ("QuantityPerUnit", "10 boxes x 20 bags"), ("UnitPrice", 18m), ("UnitsInStock", (short)39),
            ("UnitsOnOrder", (short)10), ("ReorderLevel", (short)5), ("SupplierID", 1), ("Discontinued", true), ("CategoryID", 1));
        AssertKey(new Product(), "ProductID", 1);
        AssertMaxLength(new Product(), ("ProductName", 40), ("QuantityPerUnit", 20));
        // Both null and the empty string must be refused for ProductName, and Chai must remain.
        AssertRefused(new Product(), "ProductName", "Chai", null);
        AssertRefused(new Product(), "ProductName", "Chai", "");
    }

    [Fact]
    public void J3_OrderLineReadsBackWithNotices()
    {
        // On an order line, OrderID and ProductID are checked as ordinary data members with a
        // changing notice, unlike the single keys of Order and Product.
        AssertDataMembers(() => new Order_Detail(),
            ("Quantity", (short)12), ("UnitPrice", 14m), ("Discount", 0.15f), ("OrderID", 10248), ("ProductID", 11));
    }

    [Fact]
    public void J8_IdentityIsTheKeyAndTwoPartForOrderLines()
    {
        Assert.Equal(10248, new Order { OrderID = 10248 }.GetIdentity());
        Assert.Equal(11, new Product { ProductID = 11 }.GetIdentity());
        Assert.Equal("ALFKI", new Customer { CustomerID = "ALFKI" }.GetIdentity());
        Assert.Equal(1, new Category { CategoryID = 1 }.GetIdentity());

        // The two-part identity must compare by value: separately built lines with the pair 10248
        // and 11 give equal identities and equal hash codes, while changing either part gives a
        // different one.
        object line = new Order_Detail { OrderID = 10248, ProductID = 11 }.GetIdentity();
        object same = new Order_Detail { OrderID = 10248, ProductID = 11 }.GetIdentity();
        Assert.Equal(line, same);
        Assert.Equal(line.GetHashCode(), same.GetHashCode());
        Assert.NotEqual(line, new Order_Detail { OrderID = 10249, ProductID = 11 }.GetIdentity());
        Assert.NotEqual(line, new Order_Detail { OrderID = 10248, ProductID = 42 }.GetIdentity());
    }
}
