// Stand-in support shared by the Office hosts' stand-ins (no part of Office's interop): a
// document is a file on disk, and each application keeps its open documents, the last opened
// one being the active one.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public abstract class OfficeFile
    {
        internal OfficeFile(string fullName, bool readOnly)
        {
            mFullName = fullName;
            mReadOnly = readOnly ||
                (File.GetAttributes(fullName) & FileAttributes.ReadOnly) != 0;
        }

        public string Path
        {
            get { return System.IO.Path.GetDirectoryName(mFullName); }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(mFullName); }
        }

        public string FullName
        {
            get { return mFullName; }
        }

        /// <summary>
        /// The file holds the document's content: saving it elsewhere copies the file there.
        /// </summary>
        internal void CopyTo(string fullName)
        {
            File.Copy(mFullName, fullName, true);
            mFullName = fullName;
        }

        string mFullName;
        internal bool mReadOnly;
    }

    internal class OpenFiles<T> where T : OfficeFile
    {
        public delegate T Creator(string fullName);

        public int Count
        {
            get { return mOpen.Count; }
        }

        public T Active
        {
            get { return mOpen.Count == 0 ? null : mOpen[mOpen.Count - 1]; }
        }

        /// <summary>
        /// Opening a file already open activates that document again.
        /// </summary>
        public T Open(string fileName, Creator create)
        {
            string fullName = System.IO.Path.GetFullPath(fileName);
            if (!File.Exists(fullName))
                throw new COMException("The file " + fullName + " could not be found.");

            T doc = mOpen.Find(d => string.Compare(d.FullName, fullName, true) == 0);
            if (doc == null)
                doc = create(fullName);
            mOpen.Remove(doc);
            mOpen.Add(doc);
            return doc;
        }

        public void Remove(T doc)
        {
            mOpen.Remove(doc);
        }

        List<T> mOpen = new List<T>();
    }
}
