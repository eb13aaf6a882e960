// Stand-in for the store client's computers table (ESECCrmi): Computers.xml in the data folder.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace ESECCrmi
{
    /// <summary>
    /// A computer entry. One handed out by Computers is a live entry of the loaded table, so its
    /// changes are saved by Computers.Commit.
    /// </summary>
    public class Computer
    {
        internal readonly XElement Node;

        public Computer() : this(new XElement("Computer"))
        {
        }

        internal Computer(XElement node)
        {
            Node = node;
        }

        private string Get(string name)
        {
            return Store.Attribute(Node, name);
        }

        private void Set(string name, object value)
        {
            Node.SetAttributeValue(name, value);
        }

        private double GetNumber(string name)
        {
            double value;
            return double.TryParse(Get(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public string ComputerName { get { return Get("ComputerName"); } set { Set("ComputerName", value); } }
        public string ComputerGuid { get { return Get("ComputerGuid"); } set { Set("ComputerGuid", value); } }
        public string GroupGuid { get { return Get("GroupGuid"); } set { Set("GroupGuid", value); } }
        public string PolicyGuid { get { return Get("PolicyGuid"); } set { Set("PolicyGuid", value); } }
        public string Alias { get { return Get("Alias"); } set { Set("Alias", value); } }
        public string LoginUserName { get { return Get("LoginUserName"); } set { Set("LoginUserName", value); } }
        public string LoginUserPassword { get { return Get("LoginUserPassword"); } set { Set("LoginUserPassword", value); } }
        /// <summary>"1" uses the service account's credentials, "0" the computer's own.</summary>
        public string InheritLogonCredentials { get { return Get("InheritLogonCredentials"); } set { Set("InheritLogonCredentials", value); } }
        public bool PendingDeployment { get { return Get("PendingDeployment") == "1"; } set { Set("PendingDeployment", value ? "1" : "0"); } }
        /// <summary>0 install, 1 uninstall, 2 update.</summary>
        public int DeploymentType { get { return (int)GetNumber("DeploymentType"); } set { Set("DeploymentType", value); } }
        /// <summary>OLE Automation date of the scheduled deployment, 0 when none.</summary>
        public double ScheduleDeployment { get { return GetNumber("ScheduleDeployment"); } set { Set("ScheduleDeployment", value); } }
        /// <summary>OLE Automation date of the last deployment, 0 when none.</summary>
        public double LastDeployment { get { return GetNumber("LastDeployment"); } set { Set("LastDeployment", value); } }
    }

    /// <summary>
    /// The computers table. One instance is shared by the page's threads, so every member locks.
    /// </summary>
    public class Computers : StoreTable
    {
        public Computers() : base("Computers.xml", "Computers")
        {
        }

        private Computer Wrap(XElement node)
        {
            return node == null ? null : new Computer(node);
        }

        private XElement FindNode(Func<Computer, bool> match)
        {
            lock (this)
                return Root.Elements().FirstOrDefault(e => match(new Computer(e)));
        }

        public int GetComputerCount()
        {
            lock (this)
                return Root.Elements().Count();
        }

        public Computer GetComputerAt(int index)
        {
            lock (this)
                return Wrap(Root.Elements().ElementAtOrDefault(index));
        }

        public Computer GetComputerByGuid(string guid)
        {
            return Wrap(FindNode(c => c.ComputerGuid == guid));
        }

        public Computer GetComputerByName(string name)
        {
            return Wrap(FindNode(c => string.Compare(c.ComputerName, name, StringComparison.OrdinalIgnoreCase) == 0));
        }

        public Computer GetFirstComputer(string policyGuid)
        {
            return Wrap(FindNode(c => c.PolicyGuid == policyGuid));
        }

        public int GetComputerCountWithAssignedPolicies()
        {
            lock (this)
                return Root.Elements().Count(e => new Computer(e).PolicyGuid != "");
        }

        public bool ComputerNameExists(string name)
        {
            return GetComputerByName(name) != null;
        }

        /// <summary>
        /// Adds the computer and returns its index; -1 when it has no name, or its name or GUID
        /// is taken.
        /// </summary>
        public int AddComputer(Computer computer)
        {
            lock (this)
            {
                if (computer.ComputerName == "" || ComputerNameExists(computer.ComputerName) ||
                    GetComputerByGuid(computer.ComputerGuid) != null)
                    return -1;
                Root.Add(computer.Node);
                return GetComputerCount() - 1;
            }
        }

        /// <summary>
        /// Stores a computer that is not a live entry over the entry with its GUID.
        /// </summary>
        public void UpdateComputer(Computer computer)
        {
            lock (this)
            {
                XElement node = FindNode(c => c.ComputerGuid == computer.ComputerGuid);
                if (node != null && node != computer.Node)
                    node.ReplaceWith(new XElement(computer.Node));
            }
        }

        public void RemoveComputer(string guid)
        {
            lock (this)
            {
                XElement node = FindNode(c => c.ComputerGuid == guid);
                if (node != null)
                    node.Remove();
            }
        }
    }
}
