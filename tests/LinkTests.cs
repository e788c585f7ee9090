/*
 * Checks that each of the four associations stays consistent whichever side a link is made from.
 * Setting a reference must list the child in the parent's collection and copy the key. Adding to a
 * collection must set the child's reference. Removing or nulling must clear both sides. The last
 * test changes foreign keys by hand and expects references and collections to stop showing the old
 * partner.
 */
using SilverlightApplication2.Web;
using Xunit;

public class LinkTests
{
    [Fact]
    public void J4_OrderFollowsItsCustomerFromEitherSide()
    {
        var alfki = new Customer { CustomerID = "ALFKI" };
        var anatr = new Customer { CustomerID = "ANATR" };
        var order = new Order { OrderID = 10248 };

        order.Customer = alfki;
        Assert.Equal("ALFKI", order.CustomerID);
        Assert.Equal(new[] { order }, alfki.Orders);

        // Adding to anatr moves the order: alfki.Orders is expected empty with no Remove call,
        // because its filter now compares ANATR with ALFKI.
        anatr.Orders.Add(order);
        Assert.Same(anatr, order.Customer);
        Assert.Equal("ANATR", order.CustomerID);
        Assert.Empty(alfki.Orders);
        Assert.Equal(new[] { order }, anatr.Orders);

        anatr.Orders.Remove(order);
        // Remove detaches the order, which must clear the reference and the copied CustomerID
        // alike.
        Assert.Null(order.Customer);
        Assert.Null(order.CustomerID);
        Assert.Empty(anatr.Orders);
    }

    [Fact]
    public void J5_OrderLinesFollowTheirOrderFromEitherSide()
    {
        var order = new Order { OrderID = 10248 };
        var first = new Order_Detail();
        var second = new Order_Detail();

        order.Order_Details.Add(first);
        second.Order = order;
        Assert.Equal(10248, first.OrderID);
        Assert.Same(order, first.Order);
        // Lines are listed in the order they were linked, whether through the collection or
        // through the reference.
        Assert.Equal(new[] { first, second }, order.Order_Details);

        order.Order_Details.Remove(first);
        second.Order = null;
        // The int OrderID of an unlinked line returns to 0, whereas the product's CategoryID below
        // becomes null.
        Assert.Equal(0, first.OrderID);
        Assert.Null(first.Order);
        Assert.Equal(0, second.OrderID);
        Assert.Empty(order.Order_Details);
    }

    [Fact]
    public void J6_OrderLinesFollowTheirProductFromEitherSide()
    {
        var product = new Product { ProductID = 11 };
        var first = new Order_Detail { OrderID = 1 };
        var second = new Order_Detail { OrderID = 2 };

        first.Product = product;
        product.Order_Details.Add(second);
        Assert.Equal(11, second.ProductID);
        Assert.Same(product, second.Product);
        // The reference set first and the collection add second both show, in that order.
        Assert.Equal(new[] { first, second }, product.Order_Details);

        first.Product = null;
        product.Order_Details.Remove(second);
        Assert.Equal(0, first.ProductID);
        Assert.Equal(0, second.ProductID);
        Assert.Empty(product.Order_Details);
    }

    [Fact]
    public void J7_ProductsFollowTheirCategoryFromEitherSide()
    {
        var category = new Category { CategoryID = 1 };
        var chai = new Product { ProductID = 1 };
        var chang = new Product { ProductID = 2 };

        chai.Category = category;
        category.Products.Add(chang);
        Assert.Equal(1, chang.CategoryID);
        Assert.Same(category, chang.Category);
        Assert.Equal(new[] { chai, chang }, category.Products);

        chai.Category = null;
        category.Products.Remove(chang);
        // CategoryID on a product is nullable, so unlinking gives null rather than 0.
        Assert.Null(chai.CategoryID);
        Assert.Null(chang.CategoryID);
        Assert.Empty(category.Products);
    }

    [Fact]
    public void ReferencesStopResolvingOnceTheKeyIsChangedByHand()
    {
        var order = new Order { OrderID = 10248, Customer = new Customer { CustomerID = "ALFKI" } };
        Customer alfki = order.Customer;
        var line = new Order_Detail { Order = order, Product = new Product { ProductID = 11 } };
        Product product = line.Product;
        var chai = new Product { ProductID = 1, Category = new Category { CategoryID = 1 } };
        Category category = chai.Category;

        // These keys are changed directly, not through references, so no attach or detach step
        // runs.
        order.CustomerID = "BLAUS";
        line.OrderID = 10249;
        line.ProductID = 42;
        chai.CategoryID = 2;

        // Each reference must resolve only while the held entity's key still matches the foreign
        // key.
        Assert.Null(order.Customer);
        // ALFKI no longer equals BLAUS, so FilterOrders leaves the order out even though it was
        // never removed.
        Assert.Empty(alfki.Orders);
        Assert.Null(line.Order);
        Assert.Empty(order.Order_Details);
        Assert.Null(line.Product);
        Assert.Empty(product.Order_Details);
        Assert.Null(chai.Category);
        Assert.Empty(category.Products);
    }
}
