namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using ComTypes = System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Reads mail attachments dragged from a mail client. "FileGroupDescriptor" gives the names of
    /// all dragged files as a string array, and "FileContents" gives the contents of each of them
    /// as a MemoryStream array, in the same order. Other formats are read as usual.
    /// </summary>
    public class OutlookDataObject
    {
        private const int FileDescriptorWSize = 592;
        private const int FileDescriptorASize = 332;
        private const int FileNameOffset = 72;

        private readonly IDataObject data;

        public OutlookDataObject(IDataObject data)
        {
            this.data = data;
        }

        public object GetData(string format)
        {
            if (format == "FileGroupDescriptor")
            {
                return GetFileNames();
            }
            if (format == "FileContents")
            {
                return GetFileContents();
            }
            return this.data.GetData(format);
        }

        /// <summary>
        /// The names from the file group descriptor: a count followed by one fixed-size descriptor
        /// per file, whose name is stored at the same offset in the wide and the narrow form.
        /// </summary>
        private string[] GetFileNames()
        {
            bool wide = this.data.GetDataPresent("FileGroupDescriptorW");
            MemoryStream descriptor = this.data.GetData(wide ? "FileGroupDescriptorW" : "FileGroupDescriptor") as MemoryStream;
            if (descriptor == null)
            {
                return null;
            }

            byte[] bytes = descriptor.ToArray();
            int count = BitConverter.ToInt32(bytes, 0);
            int size = wide ? FileDescriptorWSize : FileDescriptorASize;
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                int start = 4 + i * size + FileNameOffset;
                int length = size - FileNameOffset;
                string name = wide ? Encoding.Unicode.GetString(bytes, start, length) : Encoding.Default.GetString(bytes, start, length);
                int end = name.IndexOf('\0');
                names[i] = end >= 0 ? name.Substring(0, end) : name;
            }
            return names;
        }

        /// <summary>
        /// Asks the drag source for the contents of each file by its index; the source hands them
        /// over as a stream or as global memory.
        /// </summary>
        private MemoryStream[] GetFileContents()
        {
            string[] names = GetFileNames();
            ComTypes.IDataObject comData = this.data as ComTypes.IDataObject;
            if (names == null || comData == null)
            {
                return null;
            }

            MemoryStream[] contents = new MemoryStream[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                ComTypes.FORMATETC format = new ComTypes.FORMATETC();
                format.cfFormat = (short)DataFormats.GetFormat("FileContents").Id;
                format.dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT;
                format.lindex = i;
                format.ptd = IntPtr.Zero;
                format.tymed = ComTypes.TYMED.TYMED_ISTREAM | ComTypes.TYMED.TYMED_HGLOBAL;

                ComTypes.STGMEDIUM medium;
                comData.GetData(ref format, out medium);
                try
                {
                    contents[i] = ReadMedium(medium);
                }
                finally
                {
                    ReleaseStgMedium(ref medium);
                }
            }
            return contents;
        }

        private static MemoryStream ReadMedium(ComTypes.STGMEDIUM medium)
        {
            if (medium.tymed == ComTypes.TYMED.TYMED_ISTREAM)
            {
                ComTypes.IStream stream = (ComTypes.IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
                ComTypes.STATSTG stat;
                stream.Stat(out stat, 1);
                byte[] buffer = new byte[stat.cbSize];
                stream.Read(buffer, buffer.Length, IntPtr.Zero);
                return new MemoryStream(buffer);
            }

            if (medium.tymed == ComTypes.TYMED.TYMED_HGLOBAL)
            {
                int size = GlobalSize(medium.unionmember).ToInt32();
                IntPtr source = GlobalLock(medium.unionmember);
                try
                {
                    byte[] buffer = new byte[size];
                    Marshal.Copy(source, buffer, 0, size);
                    return new MemoryStream(buffer);
                }
                finally
                {
                    GlobalUnlock(medium.unionmember);
                }
            }
            return null;
        }

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref ComTypes.STGMEDIUM medium);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalSize(IntPtr hMem);
    }
}
