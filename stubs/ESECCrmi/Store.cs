// Stand-in for the client of the product's configuration store (ESECCrmi). A small working
// replacement: each table is an XML file in the data folder that CRMIIni "DataDir" names; a file
// missing there starts from its shipped copy in the "defaults" folder beside the assemblies.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ESECCrmi
{
    /// <summary>
    /// The store's settings. DataDir comes from the COMPUTERS_DATA_DIR environment variable,
    /// else the "data" folder beside the assemblies.
    /// </summary>
    public class CRMIIni
    {
        public string GetProperty(string name)
        {
            if (name != "DataDir")
                return "";
            string dir = Environment.GetEnvironmentVariable("COMPUTERS_DATA_DIR");
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Path.GetDirectoryName(typeof(CRMIIni).Assembly.Location), "data");
            return dir;
        }
    }

    internal static class Store
    {
        private static readonly object fileLock = new object();

        internal static XElement Load(string file, string rootName)
        {
            lock (fileLock)
            {
                string path = Path.Combine(new CRMIIni().GetProperty("DataDir"), file);
                if (!File.Exists(path))
                    path = Path.Combine(Path.GetDirectoryName(typeof(Store).Assembly.Location), "defaults", file);
                return File.Exists(path) ? XElement.Load(path) : new XElement(rootName);
            }
        }

        internal static void Save(string file, XElement root)
        {
            lock (fileLock)
            {
                string dir = new CRMIIni().GetProperty("DataDir");
                Directory.CreateDirectory(dir);
                root.Save(Path.Combine(dir, file));
            }
        }

        internal static string Attribute(XElement element, string name)
        {
            return element == null ? "" : ((string)element.Attribute(name) ?? "");
        }

        /// <summary>
        /// A root attribute of a read-only file such as Branding.xml.
        /// </summary>
        internal static string Read(string file, string name)
        {
            return Attribute(Load(file, "Store"), name);
        }
    }

    /// <summary>
    /// One table file with the store's transactions: Begin loads the file unless a transaction
    /// is already open, Commit writes it, Cancel drops uncommitted changes once no transaction is
    /// open. Reads without Begin use the last loaded data, or read the file.
    /// </summary>
    public abstract class StoreTable
    {
        private readonly string file;
        private readonly string rootName;
        private XElement root;
        private int depth;
        protected XElement current;

        protected StoreTable(string file, string rootName)
        {
            this.file = file;
            this.rootName = rootName;
        }

        public void Begin()
        {
            lock (this)
            {
                if (depth++ == 0)
                    root = Store.Load(file, rootName);
            }
        }

        public void Commit()
        {
            lock (this)
            {
                Store.Save(file, Root);
                if (depth > 0)
                    depth--;
            }
        }

        public void Cancel()
        {
            lock (this)
            {
                if (depth > 0)
                    depth--;
                if (depth == 0)
                    root = null;
            }
        }

        protected XElement Root
        {
            get
            {
                lock (this)
                {
                    if (root == null)
                        root = Store.Load(file, rootName);
                    return root;
                }
            }
        }

        protected XElement Find(string attribute, string value)
        {
            return Root.Elements().FirstOrDefault(e => Store.Attribute(e, attribute) == value);
        }

        protected bool MoveTo(XElement element)
        {
            current = element;
            return element != null;
        }

        protected bool MoveNext()
        {
            return MoveTo(current == null ? null : current.ElementsAfterSelf().FirstOrDefault());
        }
    }
}
