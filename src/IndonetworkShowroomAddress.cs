/*
 * Plain holder for a showroom's postal address and map position, kept as strings in private fields
 * behind get/set properties. Setters store whatever they are given, so null or empty parts pass
 * through unchanged and no field depends on another.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class IndonetworkShowroomAddress
    {
        /// <summary>
        /// Hidden from the debugger so the inspector lists only the public properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _pincode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _addressLine1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _addressLine2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _locality;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _city;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _latitude;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _longitude;

        /// <summary>
        /// The only capitalised property; with no renaming attribute it binds to a JSON key by this
        /// name, relying on case-insensitive matching if the key is lowercase.
        /// </summary>
        public string Pincode
        {
            get => _pincode;
            set => _pincode = value;
        }

        public string addressLine1
        {
            get => _addressLine1;
            set => _addressLine1 = value;
        }

        public string addressLine2
        {
            get => _addressLine2;
            set => _addressLine2 = value;
        }

        public string locality
        {
            get => _locality;
            set => _locality = value;
        }

        public string city
        {
            get => _city;
            set => _city = value;
        }

        public string state
        {
            get => _state;
            set => _state = value;
        }

        /// <summary>
        /// Coordinates stay as raw text and are never parsed here, so callers must convert them and
        /// handle empty or malformed values, ideally with an invariant culture.
        /// </summary>
        public string latitude
        {
            get => _latitude;
            set => _latitude = value;
        }

        public string longitude
        {
            get => _longitude;
            set => _longitude = value;
        }
    }
}
