/*
 * Plain holder for one user image record: an external id, a height, a numeric id and a picture
 * address, each kept in a private field behind a get/set property with no checks.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class IndonetworkUserImages
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the properties show when inspecting
        /// an instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _externalId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _height;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _url;

        /// <summary>
        /// Lowercase property names with no renaming attributes, so a JSON serializer binds them to
        /// keys of the same name.
        /// </summary>
        public string external_id
        {
            get => _externalId;
            set => _externalId = value;
        }

        public int height
        {
            get => _height;
            set => _height = value;
        }

        /// <summary>
        /// A long, so ids beyond the int range still fit.
        /// </summary>
        public long id
        {
            get => _id;
            set => _id = value;
        }

        public string url
        {
            get => _url;
            set => _url = value;
        }
    }
}
