using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace CALRITRA.Compagnons.Framework.Security
{
    /// <summary>
    /// Logs an account on and impersonates it on the current thread until Dispose. The constructor
    /// throws when the account cannot be logged on.
    /// </summary>
    public sealed class Impersonator : IDisposable
    {
        #region API signatures

        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        #endregion

        #region Fields

        private readonly string account;
        private readonly string domain;
        private readonly string password;
        private IntPtr token = IntPtr.Zero;
        private WindowsImpersonationContext impersonationContext;

        #endregion

        #region Constructors

        public Impersonator(string account, string domain, string password)
        {
            this.account = account;
            this.domain = domain;
            this.password = password;

            // An empty domain is passed as null, so an account given as user@domain is accepted.
            if (!LogonUser(account, string.IsNullOrEmpty(domain) ? null : domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out this.token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            try
            {
                this.impersonationContext = WindowsIdentity.Impersonate(this.token);
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tells whether this impersonator logged on with these credentials (account and domain
        /// ignoring case, password exactly).
        /// </summary>
        public bool IsEqual(string account, string domain, string password)
        {
            return string.Equals(this.account, account, StringComparison.OrdinalIgnoreCase)
                && string.Equals(this.domain ?? "", domain ?? "", StringComparison.OrdinalIgnoreCase)
                && string.Equals(this.password, password, StringComparison.Ordinal);
        }

        /// <summary>
        /// Ends the impersonation and releases the logon token.
        /// </summary>
        public void Dispose()
        {
            if (this.impersonationContext != null)
            {
                this.impersonationContext.Undo();
                this.impersonationContext.Dispose();
                this.impersonationContext = null;
            }
            if (this.token != IntPtr.Zero)
            {
                CloseHandle(this.token);
                this.token = IntPtr.Zero;
            }
        }

        #endregion
    }
}
