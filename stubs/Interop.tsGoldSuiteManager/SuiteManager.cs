// Plain stand-in for the host suite's manager and security setup (Interop.tsGoldSuiteManager).
// It checks no particular developer ID; it only refuses to start before one was set.
using System;
using Interop.tsObjectFactory;

namespace Interop.tsGoldSuiteManager
{
    public interface SuiteManager
    {
        void InitializeSecurity();
    }

    public class SuiteManagerClass : SuiteManager, IObjectFactory
    {
        public string DeveloperID { get; set; }

        public void InitializeSecurity()
        {
            if (string.IsNullOrEmpty(DeveloperID))
            {
                throw new InvalidOperationException("InitializeSecurity needs a DeveloperID first.");
            }
        }
    }
}
