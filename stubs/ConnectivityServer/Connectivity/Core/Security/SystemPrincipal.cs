// Stand-in for the data server's in-process principal: which content folder and library the
// service calls work on. Assign(token, dbLocation, library) sets a principal until it is disposed.
using System;

namespace Connectivity.Core.Security
{
    public class SystemPrincipal : IDisposable
    {
        private static SystemPrincipal s_current;
        private readonly SystemPrincipal m_previous;

        private SystemPrincipal(string token, string dbLocation, string libraryName)
        {
            m_previous = s_current;
            Token = token;
            DBLocation = dbLocation;
            LibraryName = libraryName;
            s_current = this;
        }

        public static SystemPrincipal CurrentPrincipal
        {
            get { return s_current; }
        }

        public string Token { get; private set; }

        public string DBLocation { get; private set; }

        public string LibraryName { get; private set; }

        public static SystemPrincipal Assign()
        {
            return new SystemPrincipal(Guid.NewGuid().ToString(), null, null);
        }

        public static SystemPrincipal Assign(string token, string dbLocation, string libraryName)
        {
            return new SystemPrincipal(token, dbLocation, libraryName);
        }

        public void SetDBLocation(string dbLocation)
        {
            DBLocation = dbLocation;
        }

        public void Dispose()
        {
            s_current = m_previous;
        }
    }
}
