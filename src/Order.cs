/*
 * Defines the client-side Order entity of a WCF RIA Services model. It holds scalar fields for
 * dates, freight and shipping details, a foreign key to a Customer, and a collection of
 * Order_Detail lines. The scalar setters other than the OrderID key follow one pattern: skip equal
 * values, raise the data-member changing notice, validate, store, then raise the changed notice.
 * The Customer reference and the Order_Details collection are built lazily on first read. They use
 * the private Filter, Attach and Detach methods to match related entities by key and to keep both
 * ends of each link in step. GetIdentity exposes OrderID as the entity's identity.
 */
#pragma warning disable 1591

namespace SilverlightApplication2.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Order' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication2.Web")]
    public sealed class Order : Entity
    {
        /// <summary>
        /// Holds the Customer link. It stays null until the Customer getter first runs, and the
        /// Customer setter depends on that getter having created it.
        /// </summary>
        private EntityRef<Customer> _customer;
        
        /// <summary>
        /// Foreign key mirrored by the Customer property; assigning a customer rewrites this value
        /// through the CustomerID setter.
        /// </summary>
        private string _customerID;
        
        private Nullable<int> _employeeID;
        
        private Nullable<decimal> _freight;
        
        /// <summary>
        /// Created on the first read of Order_Details and reused afterwards.
        /// </summary>
        private EntityCollection<Order_Detail> _order_Details;
        
        private Nullable<System.DateTime> _orderDate;
        
        /// <summary>
        /// Primary key; GetIdentity returns this field, and FilterOrder_Details matches details
        /// against it.
        /// </summary>
        private int _orderID;
        
        private Nullable<System.DateTime> _requiredDate;
        
        private string _shipAddress;
        
        private string _shipCity;
        
        private string _shipCountry;
        
        private string _shipName;
        
        private Nullable<System.DateTime> _shippedDate;
        
        private string _shipPostalCode;
        
        private string _shipRegion;
        
        private Nullable<int> _shipVia;
        

        /// <summary>
        /// Initializes a new instance of the <see cref="Order"/> class.
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// Gets or sets the 'Customer' value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Customer_Order", "CustomerID", "CustomerID", IsForeignKey=true)]
        [XmlIgnore]
        public Customer Customer
        {
            get
            {
                // The first read builds the reference with FilterCustomer, so the customer it
                // resolves to is chosen by comparing CustomerID values.
                if ((this._customer == null))
                {
                    this._customer = new EntityRef<Customer>(this, "Customer", this.FilterCustomer);
                }
                return this._customer.Entity;
            }
            set
            {
                // Reading through the property instead of the field forces the EntityRef to exist,
                // which the later writes to _customer.Entity require.
                Customer previous = this.Customer;
                // Reference comparison: assigning the customer that is already linked does nothing
                // and raises no notice.
                if ((previous != value))
                {
                    // Validation runs before any state changes, so the old link is still intact
                    // when the check runs.
                    this.ValidateProperty("Customer", value);
                    if ((previous != null))
                    {
                        // The old link is cleared before the order leaves the previous customer's
                        // Orders collection, so the reference no longer points at that customer
                        // while the collection is updated.
                        this._customer.Entity = null;
                        previous.Orders.Remove(this);
                    }
                    if ((value != null))
                    {
                        // The foreign key follows the object: assigning a customer whose
                        // CustomerID is "ABCDE" sets this order's CustomerID to "ABCDE" through
                        // its own setter, with its own notices and StringLength(5) check.
                        this.CustomerID = value.CustomerID;
                    }
                    else
                    {
                        // Clearing the customer also clears the key to null, which the string
                        // field allows.
                        this.CustomerID = null;
                    }
                    // The reference holds the new customer before that customer's Orders
                    // collection is told about this order.
                    this._customer.Entity = value;
                    if ((value != null))
                    {
                        value.Orders.Add(this);
                    }
                    // Only a plain property-changed notice is raised for Customer itself; the
                    // data-member changing and changed notices come from the CustomerID setter
                    // above.
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'CustomerID' value.
        /// </summary>
        [DataMember()]
        [RoundtripOriginal()]
        [StringLength(5)]
        public string CustomerID
        {
            get
            {
                return this._customerID;
            }
            set
            {
                // String equality here is ordinal and case-sensitive, so "abcde" to "ABCDE" counts
                // as a change. Assigning the same text raises nothing and skips validation.
                if ((this._customerID != value))
                {
                    // Changing is raised before validation and the write, and changed only after
                    // the field holds the new value; the same order holds in every data-member
                    // setter below.
                    this.RaiseDataMemberChanging("CustomerID");
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'EmployeeID' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> EmployeeID
        {
            get
            {
                return this._employeeID;
            }
            set
            {
                // Lifted nullable comparison: null to null is equal and ignored, while null to 5
                // is a change.
                if ((this._employeeID != value))
                {
                    this.RaiseDataMemberChanging("EmployeeID");
                    this.ValidateProperty("EmployeeID", value);
                    this._employeeID = value;
                    this.RaiseDataMemberChanged("EmployeeID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Freight' value.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Freight
        {
            get
            {
                return this._freight;
            }
            set
            {
                // Decimal equality ignores scale, so replacing 5.0 with 5.00 is treated as no
                // change and the stored value keeps its old scale.
                if ((this._freight != value))
                {
                    this.RaiseDataMemberChanging("Freight");
                    this.ValidateProperty("Freight", value);
                    this._freight = value;
                    this.RaiseDataMemberChanged("Freight");
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Order_Details' collection.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Order_Order_Detail", "OrderID", "OrderID")]
        [XmlIgnore]
        public EntityCollection<Order_Detail> Order_Details
        {
            get
            {
                if ((this._order_Details == null))
                {
                    // The filter picks details whose OrderID equals this order's. The attach and
                    // detach callbacks set or clear each detail's Order property, which in turn
                    // rewrites the detail's OrderID.
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'OrderDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<System.DateTime> OrderDate
        {
            get
            {
                return this._orderDate;
            }
            set
            {
                if ((this._orderDate != value))
                {
                    this.RaiseDataMemberChanging("OrderDate");
                    this.ValidateProperty("OrderDate", value);
                    this._orderDate = value;
                    this.RaiseDataMemberChanged("OrderDate");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [RoundtripOriginal()]
        [Editable(false, AllowInitialValue=true)]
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
                    // This key setter raises no data-member changing or changed notice, only a
                    // property-changed notice after validation. The Editable attribute allows an
                    // initial value but marks the key as not editable afterwards.
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'RequiredDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<System.DateTime> RequiredDate
        {
            get
            {
                return this._requiredDate;
            }
            set
            {
                if ((this._requiredDate != value))
                {
                    this.RaiseDataMemberChanging("RequiredDate");
                    this.ValidateProperty("RequiredDate", value);
                    this._requiredDate = value;
                    this.RaiseDataMemberChanged("RequiredDate");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipAddress' value.
        /// </summary>
        [DataMember()]
        [StringLength(60)]
        public string ShipAddress
        {
            get
            {
                return this._shipAddress;
            }
            set
            {
                if ((this._shipAddress != value))
                {
                    this.RaiseDataMemberChanging("ShipAddress");
                    this.ValidateProperty("ShipAddress", value);
                    this._shipAddress = value;
                    this.RaiseDataMemberChanged("ShipAddress");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipCity' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipCity
        {
            get
            {
                return this._shipCity;
            }
            set
            {
                if ((this._shipCity != value))
                {
                    this.RaiseDataMemberChanging("ShipCity");
                    this.ValidateProperty("ShipCity", value);
                    this._shipCity = value;
                    this.RaiseDataMemberChanged("ShipCity");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipCountry' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipCountry
        {
            get
            {
                return this._shipCountry;
            }
            set
            {
                if ((this._shipCountry != value))
                {
                    this.RaiseDataMemberChanging("ShipCountry");
                    this.ValidateProperty("ShipCountry", value);
                    this._shipCountry = value;
                    this.RaiseDataMemberChanged("ShipCountry");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipName' value.
        /// </summary>
        [DataMember()]
        [StringLength(40)]
        public string ShipName
        {
            get
            {
                return this._shipName;
            }
            set
            {
                if ((this._shipName != value))
                {
                    this.RaiseDataMemberChanging("ShipName");
                    this.ValidateProperty("ShipName", value);
                    this._shipName = value;
                    this.RaiseDataMemberChanged("ShipName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShippedDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<System.DateTime> ShippedDate
        {
            get
            {
                return this._shippedDate;
            }
            set
            {
                if ((this._shippedDate != value))
                {
                    this.RaiseDataMemberChanging("ShippedDate");
                    this.ValidateProperty("ShippedDate", value);
                    this._shippedDate = value;
                    this.RaiseDataMemberChanged("ShippedDate");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipPostalCode' value.
        /// </summary>
        [DataMember()]
        [StringLength(10)]
        public string ShipPostalCode
        {
            get
            {
                return this._shipPostalCode;
            }
            set
            {
                if ((this._shipPostalCode != value))
                {
                    this.RaiseDataMemberChanging("ShipPostalCode");
                    this.ValidateProperty("ShipPostalCode", value);
                    this._shipPostalCode = value;
                    this.RaiseDataMemberChanged("ShipPostalCode");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipRegion' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipRegion
        {
            get
            {
                return this._shipRegion;
            }
            set
            {
                if ((this._shipRegion != value))
                {
                    this.RaiseDataMemberChanging("ShipRegion");
                    this.ValidateProperty("ShipRegion", value);
                    this._shipRegion = value;
                    this.RaiseDataMemberChanged("ShipRegion");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ShipVia' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> ShipVia
        {
            get
            {
                return this._shipVia;
            }
            set
            {
                if ((this._shipVia != value))
                {
                    this.RaiseDataMemberChanging("ShipVia");
                    this.ValidateProperty("ShipVia", value);
                    this._shipVia = value;
                    this.RaiseDataMemberChanged("ShipVia");
                }
            }
        }

        private bool FilterCustomer(Customer entity)
        {
            // Matches by key text with ordinal equality; an order whose CustomerID is null matches
            // only a customer whose CustomerID is also null.
            return (entity.CustomerID == this.CustomerID);
        }

        private void AttachOrder_Details(Order_Detail entity)
        {
            // Runs the Order_Detail.Order setter, which unhooks the detail from any previous order
            // and copies this order's OrderID into it.
            entity.Order = this;
        }

        private void DetachOrder_Details(Order_Detail entity)
        {
            // Clearing the detail's Order also resets its OrderID to 0, since that key is a
            // non-nullable int.
            entity.Order = null;
        }

        private bool FilterOrder_Details(Order_Detail entity)
        {
            // A detail with OrderID 7 belongs to the order whose OrderID is 7; a new order still
            // at 0 matches details whose OrderID is 0.
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// Returns unique key value for this entity instance
        /// </summary>
        public override object GetIdentity()
        {
            // Returns the boxed int key, so two Order instances with OrderID 7 report the same
            // identity.
            return this._orderID;
        }
    }
}
#pragma warning restore 1591
