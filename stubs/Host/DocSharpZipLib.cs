// Stand-in for RalmeNo.Common.DocSharpZipLib (the maker's copy of SharpZipLib): hands on to the
// SharpZipLib package.
using System.IO;

namespace RalmeNo.Common.DocSharpZipLib.Zip
{
    public class ZipEntry
    {
        private ICSharpCode.SharpZipLib.Zip.ZipEntry entry;

        internal ZipEntry(ICSharpCode.SharpZipLib.Zip.ZipEntry entry)
        {
            this.entry = entry;
        }

        public string Name
        {
            get { return entry.Name; }
        }

        public System.DateTime DateTime
        {
            get { return entry.DateTime; }
        }

        internal long Size
        {
            get { return entry.Size; }
        }
    }

    public class ZipInputStream
    {
        private ICSharpCode.SharpZipLib.Zip.ZipInputStream stream;
        private ZipEntry current;

        public ZipInputStream(Stream baseInputStream)
        {
            stream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(baseInputStream);
        }

        public string Password
        {
            get { return stream.Password; }
            set { stream.Password = value; }
        }

        public ZipEntry GetNextEntry()
        {
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = stream.GetNextEntry();
            current = entry == null ? null : new ZipEntry(entry);
            return current;
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return stream.Read(buffer, offset, count);
        }

        /// <summary>
        /// the position in the zip file
        /// </summary>
        public long Position
        {
            get { return stream.Position; }
        }

        /// <summary>
        /// the size of the current entry
        /// </summary>
        public long Length
        {
            get { return current.Size; }
        }

        public void Close()
        {
            stream.Close();
        }
    }
}
