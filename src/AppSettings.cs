/*
 * Holds one user-editable configuration as mutable string, flag and integer properties, each a
 * plain wrapper around a private field that hides itself from the debugger. The constructor gives
 * every property its starting value: empty credentials and URL filter, two format strings obtained
 * from Module1.SERT, the phone flag off, and three Min/Max integer pairs each set to 1 and 5. No
 * property validates or transforms what it receives.
 */
namespace Obsalin
{
    public class AppSettings
    {
        /// <summary>
        /// DebuggerBrowsableState.Never keeps this backing field out of the debugger's variable
        /// view, so only the public property shows there; the same attribute is on every field in
        /// this class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string phoneFormat;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string filterPhoneInitial;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string username;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string password;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isSaveOnlyHasPhone;

        /// <summary>
        /// The interval values come in three Min/Max pairs (List, NextPage, Detail); the setters
        /// accept any int, including negatives, and nothing in this class keeps Min no greater than
        /// Max.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int intervalListMin;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int intervalListMax;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int intervalNextPageMin;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int intervalNextPageMax;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int intervalDetailMin;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int intervalDetailMax;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string filterUrls;

        /// <summary>
        /// Every property below reads and writes its field directly, so an assignment is stored
        /// exactly as given, null included.
        /// </summary>
        public string PhoneFormat
        {
            get
            {
                return phoneFormat;
            }

            set
            {
                phoneFormat = value;
            }
        }

        public string FilterPhoneInitial
        {
            get
            {
                return filterPhoneInitial;
            }

            set
            {
                filterPhoneInitial = value;
            }
        }

        public string Username
        {
            get
            {
                return username;
            }

            set
            {
                username = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
            }
        }

        public bool IsSaveOnlyHasPhone
        {
            get
            {
                return isSaveOnlyHasPhone;
            }

            set
            {
                isSaveOnlyHasPhone = value;
            }
        }

        public int IntervalListMin
        {
            get
            {
                return intervalListMin;
            }

            set
            {
                intervalListMin = value;
            }
        }

        public int IntervalListMax
        {
            get
            {
                return intervalListMax;
            }

            set
            {
                intervalListMax = value;
            }
        }

        public int IntervalNextPageMin
        {
            get
            {
                return intervalNextPageMin;
            }

            set
            {
                intervalNextPageMin = value;
            }
        }

        public int IntervalNextPageMax
        {
            get
            {
                return intervalNextPageMax;
            }

            set
            {
                intervalNextPageMax = value;
            }
        }

        public int IntervalDetailMin
        {
            get
            {
                return intervalDetailMin;
            }

            set
            {
                intervalDetailMin = value;
            }
        }

        public int IntervalDetailMax
        {
            get
            {
                return intervalDetailMax;
            }

            set
            {
                intervalDetailMax = value;
            }
        }

        public string FilterUrls
        {
            get
            {
                return filterUrls;
            }

            set
            {
                filterUrls = value;
            }
        }

        /// <summary>
        /// Setting each property here means a new instance never exposes a null string for
        /// Username, Password or FilterUrls.
        /// </summary>
        public AppSettings()
        {
            // Credentials start empty, so callers must not treat an empty Username or Password as
            // a real login.
            Username = "";
            Password = "";
            // These two defaults are computed at construction by Module1.SERT, which is passed an
            // empty string and a different integer key for each property; their values are not
            // fixed literals in this file.
            PhoneFormat = Module1.SERT("", 87539562);
            FilterPhoneInitial = Module1.SERT("", 206740857);
            IsSaveOnlyHasPhone = false;
            // Each pair starts with Min 1 and Max 5, so a range built from a default pair is
            // ordered and contains five whole values.
            IntervalListMin = 1;
            IntervalListMax = 5;
            IntervalNextPageMin = 1;
            IntervalNextPageMax = 5;
            IntervalDetailMin = 1;
            IntervalDetailMax = 5;
            // FilterUrls starts empty rather than null, so string operations on it are valid
            // before any filter is set.
            FilterUrls = "";
        }
    }
}
