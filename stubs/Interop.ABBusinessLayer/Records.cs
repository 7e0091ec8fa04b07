// Stand-in for the host suite's address book business layer (Interop.ABBusinessLayer): the
// person and company records, as plain objects.
using Interop.tsComUtils;

namespace Interop.ABBusinessLayer
{
    public interface ICompany
    {
        string Name { get; set; }
        StringCollection Trades { get; set; }
    }

    public interface Company : ICompany
    {
    }

    public class CompanyClass : Company
    {
        public string Name { get; set; }
        public StringCollection Trades { get; set; } = new StringCollectionClass();
    }

    public interface IPerson2
    {
        string FirstName { get; set; }
        string LastName { get; set; }
    }

    public class PersonClass : IPerson2
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
