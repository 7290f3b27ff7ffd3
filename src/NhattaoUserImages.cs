/*
 * Holds one user image record as four plain get/set properties over private fields. Nothing is
 * validated, so null strings and any number, even zero or negative, are stored as given.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class NhattaoUserImages
    {
        
        /// <summary>
        /// Every backing field is hidden from the debugger's variable views, so a watched instance
        /// shows each value once, through its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _externalId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _height;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _url;

        public string external_id { get => _externalId; set => _externalId = value; }
        public int height { get => _height; set => _height = value; }
        public long id { get => _id; set => _id = value; }
        public string url { get => _url; set => _url = value; }

    }
}
