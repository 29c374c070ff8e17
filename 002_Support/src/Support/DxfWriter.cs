using System.IO;
using System.Threading;
using System.Globalization;

namespace Support
{
    internal sealed class DxfWriter
    {
        private readonly string path;
        private int position = 0;
        private string currentLine = "";
        private string lastValue = "";
        private bool isOpen = false;
        private bool inHeaderSection = false;
        private bool inClassesSection = false;
        private bool inTablesSection = false;
        private bool inBlocksSection = false;
        private bool inEntitiesSection = false;
        private bool inObjectsSection = false;
        private bool inThumbnailSection = false;
        private Stream stream;
        private StreamWriter writer;
        private readonly netDxf.Header.DxfVersion version;
        /// <summary>
        /// Setting the invariant culture here affects the whole calling thread, so numbers are
        /// written with a period as the decimal sign.
        /// </summary>
        public DxfWriter(string path, netDxf.Header.DxfVersion version)
        {
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            this.path = path;
            this.version = version;
        }

        public string CurrentLine
        {
            get { return currentLine; }
        }
        public bool IsOpen
        {
            get { return isOpen; }
        }
    }
}
