// Stand-in for the RIA Services client's RoundtripOriginalAttribute, written from this project's calls.
namespace System.ServiceModel.DomainServices.Client
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}
