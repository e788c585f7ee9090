/*
 * Defines the Order_Detail entity, one line of an order, with quantity, price and discount fields
 * and references to both its Order and its Product. Its identity is the pair OrderID and
 * ProductID, both marked as keys. Each key is also the foreign key behind one of the two
 * references. The Order and Product setters keep the reference, the key and the parent's
 * Order_Details collection in step, and the attach and detach callbacks in Order and Product call
 * back into these setters.
 */
#pragma warning disable 1591

namespace SilverlightApplication2.Web
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Order_Detail' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication2.Web")]
    public sealed class Order_Detail : Entity
    {
        private float _discount;
        
        /// <summary>
        /// Built lazily by the Order getter and resolved by comparing OrderID.
        /// </summary>
        private EntityRef<Order> _order;
        
        private int _orderID;
        
        /// <summary>
        /// Built lazily by the Product getter and resolved by comparing ProductID.
        /// </summary>
        private EntityRef<Product> _product;
        
        private int _productID;
        
        private short _quantity;
        
        private decimal _unitPrice;
        

        /// <summary>
        /// Initializes a new instance of the <see cref="Order_Detail"/> class.
        /// </summary>
        public Order_Detail()
        {
        }

        /// <summary>
        /// Gets or sets the 'Discount' value.
        /// </summary>
        [DataMember()]
        public float Discount
        {
            get
            {
                return this._discount;
            }
            set
            {
                // Float comparison: an equal value is ignored, but NaN never equals itself, so
                // assigning NaN again still raises the notices and validates.
                if ((this._discount != value))
                {
                    this.RaiseDataMemberChanging("Discount");
                    this.ValidateProperty("Discount", value);
                    this._discount = value;
                    this.RaiseDataMemberChanged("Discount");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Order' value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Order_Order_Detail", "OrderID", "OrderID", IsForeignKey=true)]
        [XmlIgnore]
        public Order Order
        {
            get
            {
                if ((this._order == null))
                {
                    this._order = new EntityRef<Order>(this, "Order", this.FilterOrder);
                }
                return this._order.Entity;
            }
            set
            {
                // Reading the property creates _order if needed before the lines below write to
                // it.
                Order previous = this.Order;
                if ((previous != value))
                {
                    this.ValidateProperty("Order", value);
                    if ((previous != null))
                    {
                        // The old reference is cleared before the detail leaves the previous
                        // order's collection.
                        this._order.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        this.OrderID = value.OrderID;
                    }
                    else
                    {
                        // OrderID is a non-nullable int, so removing the order writes 0 rather
                        // than null, and FilterOrder then matches only an order whose OrderID is
                        // 0.
                        this.OrderID = 0;
                    }
                    // The reference is set before the Add below. If Add runs
                    // Order.AttachOrder_Details, that sets Order back to the same order, and the
                    // re-entered setter finds previous equal to value and returns at once.
                    this._order.Entity = value;
                    if ((value != null))
                    {
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [RoundtripOriginal()]
        public int OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                if ((this._orderID != value))
                {
                    // Although OrderID is part of the key, this setter raises the data-member
                    // changing and changed notices, unlike the key setters in Order and Product;
                    // the Order setter writes through here.
                    this.RaiseDataMemberChanging("OrderID");
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaiseDataMemberChanged("OrderID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Product' value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Product_Order_Detail", "ProductID", "ProductID", IsForeignKey=true)]
        [XmlIgnore]
        public Product Product
        {
            get
            {
                if ((this._product == null))
                {
                    this._product = new EntityRef<Product>(this, "Product", this.FilterProduct);
                }
                return this._product.Entity;
            }
            set
            {
                // Mirrors the Order setter: read through the property, clear the old link, copy or
                // zero ProductID, then set the reference before adding to the new product's
                // Order_Details.
                Product previous = this.Product;
                if ((previous != value))
                {
                    this.ValidateProperty("Product", value);
                    if ((previous != null))
                    {
                        this._product.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        this.ProductID = value.ProductID;
                    }
                    else
                    {
                        // ProductID is an int, so clearing the product writes 0.
                        this.ProductID = 0;
                    }
                    this._product.Entity = value;
                    if ((value != null))
                    {
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Product");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [RoundtripOriginal()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                if ((this._productID != value))
                {
                    this.RaiseDataMemberChanging("ProductID");
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Quantity' value.
        /// </summary>
        [DataMember()]
        public short Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((this._quantity != value))
                {
                    this.RaiseDataMemberChanging("Quantity");
                    this.ValidateProperty("Quantity", value);
                    this._quantity = value;
                    this.RaiseDataMemberChanged("Quantity");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'UnitPrice' value.
        /// </summary>
        [DataMember()]
        public decimal UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                if ((this._unitPrice != value))
                {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }

        private bool FilterOrder(Order entity)
        {
            // Resolves the Order reference by key: OrderID 10 matches only the order with OrderID
            // 10.
            return (entity.OrderID == this.OrderID);
        }

        private bool FilterProduct(Product entity)
        {
            return (entity.ProductID == this.ProductID);
        }

        /// <summary>
        /// Returns unique key value for this entity instance
        /// </summary>
        public override object GetIdentity()
        {
            // Composite identity from both keys: order 10 with product 3 and order 10 with product
            // 4 are distinct, while two instances with the same pair share one identity.
            return EntityKey.Create(this._orderID, this._productID);
        }
    }
}
#pragma warning restore 1591
