/*
 * Carries the fields of one user record as plain properties over private backing fields, with
 * nothing computed, checked or converted on get or set. The public names are lowercase and use
 * underscores (has_phone, is_banned, showroom_address), unlike C# property naming, so the member
 * names themselves are the contract any name-matching mapper relies on. Nested values use
 * OlxUserImages and OlxShowroomAddress.
 */
namespace Obsalin
{
    /// <summary>
    /// A new instance holds null for every string, array and reference member, false for every flag
    /// and 0 for id until something assigns them.
    /// </summary>
    public class OlxUserData
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string aboutText;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isAnonymous;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool hasPhone;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int userId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private OlxUserImages[] userImages;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isBanned;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isBusiness;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isPhoneVisible;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string language;

        /// <summary>
        /// Typed as object, so this field can hold a value of any shape; callers must check or cast
        /// it before use.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private object userLocations;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string userName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool nameProvided;

        /// <summary>
        /// The phone string is stored separately from the has_phone and is_phone_visible flags, and
        /// nothing here keeps them consistent; a record can report has_phone true while phone is
        /// null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string phoneNumber;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private OlxShowroomAddress showroomAddress;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string verificationStatus;

        /// <summary>
        /// Renaming any public property in this class changes the member name a name-based
        /// serializer or mapper binds to, so values for the old name would no longer be stored.
        /// </summary>
        public string about
        {
            get
            {
                return aboutText;
            }

            set
            {
                aboutText = value;
            }
        }

        public bool anonymous
        {
            get
            {
                return isAnonymous;
            }

            set
            {
                isAnonymous = value;
            }
        }

        /// <summary>
        /// Defaults to false, so a record with no value ever assigned to this property reports no
        /// phone.
        /// </summary>
        public bool has_phone
        {
            get
            {
                return hasPhone;
            }

            set
            {
                hasPhone = value;
            }
        }

        /// <summary>
        /// Stored as a 32-bit int, so an identifier above 2147483647 cannot be held here.
        /// </summary>
        public int id
        {
            get
            {
                return userId;
            }

            set
            {
                userId = value;
            }
        }

        /// <summary>
        /// The array is returned itself, not a copy, so changing its elements through this getter
        /// changes the stored images; it may also be null or empty.
        /// </summary>
        public OlxUserImages[] images
        {
            get
            {
                return userImages;
            }

            set
            {
                userImages = value;
            }
        }

        public bool is_banned
        {
            get
            {
                return isBanned;
            }

            set
            {
                isBanned = value;
            }
        }

        public bool is_business
        {
            get
            {
                return isBusiness;
            }

            set
            {
                isBusiness = value;
            }
        }

        public bool is_phone_visible
        {
            get
            {
                return isPhoneVisible;
            }

            set
            {
                isPhoneVisible = value;
            }
        }

        public string lang
        {
            get
            {
                return language;
            }

            set
            {
                language = value;
            }
        }

        public object locations
        {
            get
            {
                return userLocations;
            }

            set
            {
                userLocations = value;
            }
        }

        public string name
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        public bool name_provided
        {
            get
            {
                return nameProvided;
            }

            set
            {
                nameProvided = value;
            }
        }

        public string phone
        {
            get
            {
                return phoneNumber;
            }

            set
            {
                phoneNumber = value;
            }
        }

        /// <summary>
        /// Holds a single reference, null until assigned.
        /// </summary>
        public OlxShowroomAddress showroom_address
        {
            get
            {
                return showroomAddress;
            }

            set
            {
                showroomAddress = value;
            }
        }

        public string verification_status
        {
            get
            {
                return verificationStatus;
            }

            set
            {
                verificationStatus = value;
            }
        }
    }
}
