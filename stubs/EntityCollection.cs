// Stand-in for the RIA Services client's EntityCollection, written from this project's calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.ServiceModel.DomainServices.Client
{
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly List<TEntity> _entities = new List<TEntity>();
        private readonly Func<TEntity, bool> _filter;
        private readonly Action<TEntity> _attach;
        private readonly Action<TEntity> _detach;

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> filter, Action<TEntity> attach, Action<TEntity> detach)
        {
            this._filter = filter;
            this._attach = attach;
            this._detach = detach;
        }

        public void Add(TEntity entity)
        {
            if (this._entities.Contains(entity))
            {
                return;
            }
            this._entities.Add(entity);
            this._attach(entity);
        }

        public void Remove(TEntity entity)
        {
            if (this._entities.Remove(entity))
            {
                this._detach(entity);
            }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            // Lists only entities added to this stub that the filter accepts, whereas the RIA
            // Services collection also draws matching entities from the parent's entity set.
            return this._entities.Where(this._filter).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
