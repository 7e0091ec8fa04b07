// Stand-in for the host suite's COM utilities (Interop.tsComUtils): the string collection
// that a company's trades are kept in.
using System.Collections;
using System.Collections.Generic;

namespace Interop.tsComUtils
{
    public interface StringCollection : IEnumerable
    {
        void Add(string value);
    }

    public class StringCollectionClass : StringCollection
    {
        private readonly List<string> items = new List<string>();

        public void Add(string value)
        {
            items.Add(value);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
