using System;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The principal of the logged-in user. Login and Logout replace Csla.ApplicationContext.User,
    /// which every business object reads for its LastModifiedBy values.
    /// </summary>
    [Serializable()]
    public class PTPrincipal : IPrincipal
    {
        private PTIdentity _identity;

        private PTPrincipal(PTIdentity identity)
        {
            _identity = identity;
        }

        public IIdentity Identity
        {
            get { return _identity; }
        }

        public bool IsInRole(string role)
        {
            return _identity.IsInRole(role);
        }

        /// <summary>
        /// Checks the name and password against the database. A failed login leaves an
        /// unauthenticated principal in place and returns false.
        /// </summary>
        public static bool Login(string username, string password)
        {
            PTIdentity identity = PTIdentity.GetIdentity(username, password);
            Csla.ApplicationContext.User = new PTPrincipal(identity);
            return identity.IsAuthenticated;
        }

        public static void Logout()
        {
            Csla.ApplicationContext.User = new PTPrincipal(PTIdentity.UnauthenticatedIdentity());
        }
    }
}
