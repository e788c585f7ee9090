/*
 * Defines the Product entity, with name, stock and pricing fields, a nullable foreign key to a
 * Category, and the collection of Order_Detail lines that reference the product. Scalar setters
 * skip equal values, raise the data-member changing notice, validate, store and raise the changed
 * notice; ProductID, the key, raises only a property-changed notice. The Category reference and
 * the Order_Details collection are built on first read. They rely on the private Filter, Attach
 * and Detach methods, which match by CategoryID or ProductID and set or clear each detail's
 * Product property.
 */
#pragma warning disable 1591

namespace SilverlightApplication2.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Product' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication2.Web")]
    public sealed class Product : Entity
    {
        /// <summary>
        /// Null until the Category getter first runs; the Category setter reads that getter before
        /// writing to it.
        /// </summary>
        private EntityRef<Category> _category;
        
        /// <summary>
        /// Nullable foreign key kept in step with Category: a product with no category holds null
        /// here.
        /// </summary>
        private Nullable<int> _categoryID;
        
        private bool _discontinued;
        
        /// <summary>
        /// Created on the first read of Order_Details and reused afterwards.
        /// </summary>
        private EntityCollection<Order_Detail> _order_Details;
        
        /// <summary>
        /// Primary key, returned by GetIdentity and compared by FilterOrder_Details.
        /// </summary>
        private int _productID;
        
        private string _productName;
        
        private string _quantityPerUnit;
        
        private Nullable<short> _reorderLevel;
        
        private Nullable<int> _supplierID;
        
        private Nullable<decimal> _unitPrice;
        
        private Nullable<short> _unitsInStock;
        
        private Nullable<short> _unitsOnOrder;
        

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class.
        /// </summary>
        public Product()
        {
        }

        /// <summary>
        /// Gets or sets the 'Category' value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Category_Product", "CategoryID", "CategoryID", IsForeignKey=true)]
        [XmlIgnore]
        public Category Category
        {
            get
            {
                if ((this._category == null))
                {
                    // FilterCategory resolves this reference by comparing CategoryID values, so a
                    // null CategoryID matches no category.
                    this._category = new EntityRef<Category>(this, "Category", this.FilterCategory);
                }
                return this._category.Entity;
            }
            set
            {
                // Reading through the property guarantees _category exists before its Entity is
                // written below.
                Category previous = this.Category;
                if ((previous != value))
                {
                    this.ValidateProperty("Category", value);
                    if ((previous != null))
                    {
                        // The old link is cleared before the product leaves the previous
                        // category's Products collection.
                        this._category.Entity = null;
                        previous.Products.Remove(this);
                    }
                    if ((value != null))
                    {
                        // The key follows the object: a category with CategoryID 4 sets this
                        // product's CategoryID to 4 via its setter, which raises its own notices.
                        this.CategoryID = value.CategoryID;
                    }
                    else
                    {
                        // CategoryID is nullable, so removing the category stores null rather than
                        // 0.
                        this.CategoryID = null;
                    }
                    // The reference holds the new category before that category's Products
                    // collection is updated.
                    this._category.Entity = value;
                    if ((value != null))
                    {
                        value.Products.Add(this);
                    }
                    this.RaisePropertyChanged("Category");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'CategoryID' value.
        /// </summary>
        [DataMember()]
        [RoundtripOriginal()]
        public Nullable<int> CategoryID
        {
            get
            {
                return this._categoryID;
            }
            set
            {
                // Lifted nullable comparison: 4 to 4 and null to null are ignored, while null to 4
                // is a change.
                if ((this._categoryID != value))
                {
                    this.RaiseDataMemberChanging("CategoryID");
                    this.ValidateProperty("CategoryID", value);
                    this._categoryID = value;
                    this.RaiseDataMemberChanged("CategoryID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Discontinued' value.
        /// </summary>
        [DataMember()]
        public bool Discontinued
        {
            get
            {
                return this._discontinued;
            }
            set
            {
                if ((this._discontinued != value))
                {
                    this.RaiseDataMemberChanging("Discontinued");
                    this.ValidateProperty("Discontinued", value);
                    this._discontinued = value;
                    this.RaiseDataMemberChanged("Discontinued");
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Order_Details' collection.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Product_Order_Detail", "ProductID", "ProductID")]
        [XmlIgnore]
        public EntityCollection<Order_Detail> Order_Details
        {
            get
            {
                if ((this._order_Details == null))
                {
                    // The filter picks details with this ProductID. The attach callback sets each
                    // detail's Product, which copies ProductID into it, and the detach callback
                    // clears it, which resets that ProductID to 0.
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [RoundtripOriginal()]
        [Editable(false, AllowInitialValue=true)]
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
                    // This key setter raises no data-member changing or changed notice, only
                    // property-changed after validation, matching Order.OrderID.
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ProductName' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(40)]
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                // ValidateProperty checks the incoming name against Required and StringLength(40),
                // so null, an empty string or a 41-character name fails that check.
                if ((this._productName != value))
                {
                    this.RaiseDataMemberChanging("ProductName");
                    this.ValidateProperty("ProductName", value);
                    this._productName = value;
                    this.RaiseDataMemberChanged("ProductName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'QuantityPerUnit' value.
        /// </summary>
        [DataMember()]
        [StringLength(20)]
        public string QuantityPerUnit
        {
            get
            {
                return this._quantityPerUnit;
            }
            set
            {
                // StringLength(20) applies here; null passes because the property is not Required.
                if ((this._quantityPerUnit != value))
                {
                    this.RaiseDataMemberChanging("QuantityPerUnit");
                    this.ValidateProperty("QuantityPerUnit", value);
                    this._quantityPerUnit = value;
                    this.RaiseDataMemberChanged("QuantityPerUnit");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ReorderLevel' value.
        /// </summary>
        [DataMember()]
        public Nullable<short> ReorderLevel
        {
            get
            {
                return this._reorderLevel;
            }
            set
            {
                if ((this._reorderLevel != value))
                {
                    this.RaiseDataMemberChanging("ReorderLevel");
                    this.ValidateProperty("ReorderLevel", value);
                    this._reorderLevel = value;
                    this.RaiseDataMemberChanged("ReorderLevel");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'SupplierID' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> SupplierID
        {
            get
            {
                return this._supplierID;
            }
            set
            {
                if ((this._supplierID != value))
                {
                    this.RaiseDataMemberChanging("SupplierID");
                    this.ValidateProperty("SupplierID", value);
                    this._supplierID = value;
                    this.RaiseDataMemberChanged("SupplierID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'UnitPrice' value.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                // Nullable decimal comparison ignores scale, so 2.5 to 2.50 is no change, while
                // null to 0 is a change.
                if ((this._unitPrice != value))
                {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'UnitsInStock' value.
        /// </summary>
        [DataMember()]
        public Nullable<short> UnitsInStock
        {
            get
            {
                return this._unitsInStock;
            }
            set
            {
                // Lifted short comparison: an unchanged count, including null to null, raises
                // nothing.
                if ((this._unitsInStock != value))
                {
                    this.RaiseDataMemberChanging("UnitsInStock");
                    this.ValidateProperty("UnitsInStock", value);
                    this._unitsInStock = value;
                    this.RaiseDataMemberChanged("UnitsInStock");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'UnitsOnOrder' value.
        /// </summary>
        [DataMember()]
        public Nullable<short> UnitsOnOrder
        {
            get
            {
                return this._unitsOnOrder;
            }
            set
            {
                if ((this._unitsOnOrder != value))
                {
                    this.RaiseDataMemberChanging("UnitsOnOrder");
                    this.ValidateProperty("UnitsOnOrder", value);
                    this._unitsOnOrder = value;
                    this.RaiseDataMemberChanged("UnitsOnOrder");
                }
            }
        }

        /// <summary>
        /// Compares the nullable CategoryID with the category's key; it is used only by the
        /// Category reference built in the getter.
        /// </summary>
        private bool FilterCategory(Category entity)
        {
            return (entity.CategoryID == this.CategoryID);
        }

        private void AttachOrder_Details(Order_Detail entity)
        {
            // Runs the Order_Detail.Product setter, which unhooks the detail from any previous
            // product and copies this ProductID into it.
            entity.Product = this;
        }

        private void DetachOrder_Details(Order_Detail entity)
        {
            // Clearing the detail's Product resets its ProductID to 0.
            entity.Product = null;
        }

        private bool FilterOrder_Details(Order_Detail entity)
        {
            // A detail with ProductID 3 belongs to the product with ProductID 3.
            return (entity.ProductID == this.ProductID);
        }

        /// <summary>
        /// Returns unique key value for this entity instance
        /// </summary>
        public override object GetIdentity()
        {
            // Returns the boxed int key, so two Product instances with the same ProductID report
            // the same identity.
            return this._productID;
        }
    }
}
#pragma warning restore 1591
