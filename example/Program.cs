/*
 * Builds one category, two products, a customer, an order and two order lines, linking some from
 * the collection side and some from the reference side. It prints the foreign keys those links
 * filled in, tries two writes that validation refuses, and writes the order as indented XML with
 * DataContractSerializer.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using SilverlightApplication2.Web;

var beverages = new Category { CategoryID = 1 };
var chai = new Product { ProductID = 1, ProductName = "Chai", Category = beverages };
var chang = new Product { ProductID = 2, ProductName = "Chang" };
// Chai is linked through its Category reference and Chang by adding it to the collection, so the
// last printout shows that both paths set CategoryID.
beverages.Products.Add(chang);

var customer = new Customer { CustomerID = "ALFKI" };
var order = new Order { OrderID = 10248, ShipName = "Alfreds Futterkiste", ShipCity = "Berlin" };
customer.Orders.Add(order);
order.Order_Details.Add(new Order_Detail { Product = chai, Quantity = 12, UnitPrice = 18m });
// This line is linked only through its Order reference, yet it is still expected to appear in
// order.Order_Details in the loop below.
new Order_Detail { Product = chang, Quantity = 5, UnitPrice = 19m, Discount = 0.1f }.Order = order;

Console.WriteLine($"Customer {customer.CustomerID} has orders: {string.Join(", ", customer.Orders.Select(o => o.OrderID))}");
Console.WriteLine($"Order {order.OrderID} has CustomerID {order.CustomerID}");
foreach (Order_Detail line in order.Order_Details)
{
    Console.WriteLine($"Line OrderID {line.OrderID}, ProductID {line.ProductID}");
}
Console.WriteLine($"Category {beverages.CategoryID} has products: {string.Join(", ", beverages.Products.Select(p => p.ProductID))}");
Console.WriteLine($"Products' CategoryID: {chai.CategoryID}, {chang.CategoryID}");

try
{
    // The value is longer than the 15 characters FieldTests allows for ShipCity, so the setter
    // throws and ShipCity keeps Berlin.
    order.ShipCity = "Berlin-Charlottenburg";
}
catch (ValidationException e)
{
    Console.WriteLine($"Refused: {e.Message} ShipCity stays {order.ShipCity}.");
}
try
{
    chai.ProductName = "";
}
catch (ValidationException e)
{
    Console.WriteLine($"Refused: {e.Message} ProductName stays {chai.ProductName}.");
}

var text = new StringWriter();
// Disposing the writer flushes it, so the XML is complete in text before it is printed.
using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
{
    new DataContractSerializer(typeof(Order)).WriteObject(writer, order);
}
Console.WriteLine(text);
