// Stand-in for the host suite's object factory (Interop.tsObjectFactory): only the developer ID
// that the security setup reads.
namespace Interop.tsObjectFactory
{
    public interface IObjectFactory
    {
        string DeveloperID { get; set; }
    }
}
