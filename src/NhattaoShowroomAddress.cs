/*
 * Holds a showroom's postal address and map position as eight string properties over private
 * fields, with no validation or conversion.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class NhattaoShowroomAddress
    {

        /// <summary>
        /// Like every field here, this is hidden from debugger views, so a watched instance lists
        /// only the properties.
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

        /// <summary>
        /// Latitude and longitude are kept as strings, so no numeric parsing, range check or
        /// culture handling happens here; any text, even non-numeric, is stored unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _latitude;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _longitude;


        /// <summary>
        /// Pincode is the only property with a capital first letter; like the others, it reads and
        /// writes its field directly.
        /// </summary>
        public string Pincode { get => _pincode; set => _pincode = value; }
        public string addressLine1 { get => _addressLine1; set => _addressLine1 = value; }
        /// <summary>
        /// Nothing ties the two address lines together, so either may be null while the other is
        /// set.
        /// </summary>
        public string addressLine2 { get => _addressLine2; set => _addressLine2 = value; }
        public string locality { get => _locality; set => _locality = value; }
        public string city { get => _city; set => _city = value; }
        public string state { get => _state; set => _state = value; }
        public string latitude { get => _latitude; set => _latitude = value; }
        public string longitude { get => _longitude; set => _longitude = value; }


    }
}
