/*
 * Holds the header and message of a load error; the second constructor builds the header from a
 * prefix and an index.
 */
#region
using System;
using Lorbetia._201x.Bm.BmxCs;
#endregion

namespace Lorbetia._201x.Bm
{
    class BmxLoadError
    {
        public String Header { get; private set; }
        public String Text { get; private set; }

        public BmxLoadError(String header, String text)
        {
            this.Header = header;
            this.Text = text;
        }

        public BmxLoadError(String headerPrefix, int headerIndex, String text)
        {
            // PadLeft adds a leading zero only to a one-character result; longer results stay
            // whole.
            this.Header = headerPrefix + Base36.ToBase36(headerIndex).PadLeft(2, '0');
            this.Text = text;
        }
    }
}
