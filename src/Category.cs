/*
 * Category entity with an int key, CategoryID, that passes validation and raises a change notice
 * on each real change. Its Products collection keeps the category-product link consistent from
 * this side. Adding a product sets that product's Category to this category, and removing one sets
 * it to null. Enumeration yields only products whose CategoryID equals this key. GetIdentity
 * returns the key.
 */
#pragma warning disable 1591

namespace SilverlightApplication2.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Category' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication2.Web")]
    public sealed class Category : Entity
    {
        private int _categoryID;
        
        private EntityCollection<Product> _products;
        

        /// <summary>
        /// Gets or sets the 'CategoryID' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [RoundtripOriginal()]
        [Editable(false, AllowInitialValue=true)]
        public int CategoryID
        {
            get
            {
                return this._categoryID;
            }
            set
            {
                // Writing the value already held returns early with no validation and no notice.
                // Keys raise only PropertyChanged, never PropertyChanging, as AssertKey in
                // FieldTests expects.
                if ((this._categoryID != value))
                {
                    // Validation runs before the field is written, so a value refused by a
                    // validation attribute throws ValidationException and leaves the old key in
                    // place.
                    this.ValidateProperty("CategoryID", value);
                    this._categoryID = value;
                    this.RaisePropertyChanged("CategoryID");
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Products' collection.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Category_Product", "CategoryID", "CategoryID")]
        [XmlIgnore]
        public EntityCollection<Product> Products
        {
            get
            {
                if ((this._products == null))
                {
                    // The collection is built on first read. FilterProducts acts as its predicate,
                    // so a product whose CategoryID is later changed by hand drops out of
                    // enumeration, as LinkTests checks.
                    this._products = new EntityCollection<Product>(this, "Products", this.FilterProducts, this.AttachProducts, this.DetachProducts);
                }
                return this._products;
            }
        }

        private void AttachProducts(Product entity)
        {
            // Setting the product's reference side is expected to copy this CategoryID onto the
            // product; LinkTests reads it back after Products.Add.
            entity.Category = this;
        }

        private void DetachProducts(Product entity)
        {
            // Clearing the reference is expected to set the product's CategoryID to null, as
            // LinkTests asserts after Remove.
            entity.Category = null;
        }

        private bool FilterProducts(Product entity)
        {
            // This compares the int key with the product's nullable CategoryID; a null never
            // equals, so unlinked products are never listed.
            return (entity.CategoryID == this.CategoryID);
        }

        /// <summary>
        /// Returns unique key value for this entity instance
        /// </summary>
        public override object GetIdentity()
        {
            // The int key is returned boxed, so two categories with CategoryID 1 give identities
            // that compare equal.
            return this._categoryID;
        }
    }
}
#pragma warning restore 1591
