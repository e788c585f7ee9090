/*
 * Customer entity keyed by a string CustomerID of at most five characters, which is checked by
 * validation before each change. Its Orders collection keeps the customer-order link consistent
 * from this side. Adding an order sets that order's Customer to this customer, removing it sets it
 * to null, and enumeration yields only orders whose CustomerID equals this key. GetIdentity
 * returns the key itself.
 */
#pragma warning disable 1591

namespace SilverlightApplication2.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Customer' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/SilverlightApplication2.Web")]
    public sealed class Customer : Entity
    {
        private string _customerID;
        
        private EntityCollection<Order> _orders;
        

        /// <summary>
        /// Gets or sets the 'CustomerID' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [StringLength(5)]
        public string CustomerID
        {
            get
            {
                return this._customerID;
            }
            set
            {
                // String inequality compares text, so writing the same ID again, or null over
                // null, raises no validation and no notice.
                if ((this._customerID != value))
                {
                    // StringLength(5) lets "ALFKI" through but makes a six-character ID throw
                    // ValidationException before the field changes; StringLengthAttribute treats
                    // null as valid.
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Orders' collection.
        /// </summary>
        [System.ComponentModel.DataAnnotations.AssociationAttribute(@"Customer_Order", "CustomerID", "CustomerID")]
        [XmlIgnore]
        public EntityCollection<Order> Orders
        {
            get
            {
                if ((this._orders == null))
                {
                    // Built on first read with FilterOrders as predicate, so an order whose
                    // CustomerID is changed by hand stops being listed here.
                    this._orders = new EntityCollection<Order>(this, "Orders", this.FilterOrders, this.AttachOrders, this.DetachOrders);
                }
                return this._orders;
            }
        }

        private void AttachOrders(Order entity)
        {
            // Setting the order's Customer is expected to copy this CustomerID onto the order, as
            // LinkTests checks after Orders.Add.
            entity.Customer = this;
        }

        private void DetachOrders(Order entity)
        {
            // After Remove, LinkTests expects both order.Customer and order.CustomerID to be null.
            entity.Customer = null;
        }

        private bool FilterOrders(Order entity)
        {
            // String equality is ordinal and case-sensitive, so an order carrying "alfki" is not
            // listed under "ALFKI".
            return (entity.CustomerID == this.CustomerID);
        }

        /// <summary>
        /// Returns unique key value for this entity instance
        /// </summary>
        public override object GetIdentity()
        {
            // This is null for a customer whose ID was never set.
            return this._customerID;
        }
    }
}
#pragma warning restore 1591
