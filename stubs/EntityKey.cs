// Stand-in for the RIA Services client's EntityKey, written from this project's calls.
namespace System.ServiceModel.DomainServices.Client
{
    // A key of two values, equal to any key of the same two values.
    public sealed class EntityKey
    {
        private readonly object _first;
        private readonly object _second;

        private EntityKey(object first, object second)
        {
            this._first = first;
            this._second = second;
        }

        public static EntityKey Create(object first, object second)
        {
            return new EntityKey(first, second);
        }

        public override bool Equals(object obj)
        {
            return obj is EntityKey other && Equals(this._first, other._first) && Equals(this._second, other._second);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(this._first, this._second);
        }
    }
}
