// Stand-in for the RIA Services client's EntityRef, written from this project's calls.
namespace System.ServiceModel.DomainServices.Client
{
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Func<TEntity, bool> _filter;
        private TEntity _entity;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> filter)
        {
            this._filter = filter;
        }

        // The held entity, while the filter still accepts it by key.
        public TEntity Entity
        {
            get { return (this._entity != null && this._filter(this._entity)) ? this._entity : null; }
            set { this._entity = value; }
        }
    }
}
