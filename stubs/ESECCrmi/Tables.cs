// Stand-in for the store client's smaller tables (ESECCrmi): computer groups, policies and their
// settings, the activity history, module strings, help topics, branding and licensing, each an
// XML file in the data folder.
using System.Linq;
using System.Xml.Linq;

namespace ESECCrmi
{
    /// <summary>
    /// Groups.xml: Group elements with groupName and groupGUID, read through a cursor.
    /// </summary>
    public class ComputerGroups : StoreTable
    {
        public ComputerGroups() : base("Groups.xml", "Groups")
        {
        }

        public bool MoveFirstGroup()
        {
            return MoveTo(Root.Elements().FirstOrDefault());
        }

        public bool MoveNextGroup()
        {
            return MoveNext();
        }

        public bool MoveToGroup(string name)
        {
            return MoveTo(Find("groupName", name));
        }

        public string GetProperty(string name)
        {
            return Store.Attribute(current, name);
        }

        public void SetProperty(string name, string value)
        {
            if (current != null)
                current.SetAttributeValue(name, value);
        }

        public void AddGroup(string name)
        {
            Root.Add(new XElement("Group", new XAttribute("groupName", name),
                new XAttribute("groupGUID", new CommonUtils.Utils().GenerateGUID())));
        }

        public void RemoveGroup(string name)
        {
            XElement group = Find("groupName", name);
            if (group != null)
                group.Remove();
        }

        /// <summary>
        /// The GUID of the group with that name, or "".
        /// </summary>
        public string GroupNameExists(string name)
        {
            return Store.Attribute(Find("groupName", name), "groupGUID");
        }
    }

    /// <summary>
    /// Policies.xml: Policy elements with policyName and policyGUID, read through a cursor.
    /// </summary>
    public class Policies : StoreTable
    {
        public Policies() : base("Policies.xml", "Policies")
        {
        }

        public bool MoveFirstPolicy()
        {
            return MoveTo(Root.Elements().FirstOrDefault());
        }

        public bool MoveNextPolicy()
        {
            return MoveNext();
        }

        public bool MoveToPolicy(string name)
        {
            return MoveTo(Find("policyName", name));
        }

        public string GetProperty(string name)
        {
            return Store.Attribute(current, name);
        }

        /// <summary>
        /// The name of the policy with that GUID, or "".
        /// </summary>
        public string PolicyIdExists(string guid)
        {
            return Store.Attribute(Find("policyGUID", guid), "policyName");
        }

        /// <summary>
        /// The GUID of the policy with that name, or "".
        /// </summary>
        public string PolicyNameExists(string name)
        {
            return Store.Attribute(Find("policyName", name), "policyGUID");
        }
    }

    /// <summary>
    /// The settings of one policy: the child nodes of its Policy element in Policies.xml.
    /// </summary>
    public class PolicySettings
    {
        private readonly XElement policy;
        private XElement node;
        private XElement subNode;

        public PolicySettings(string policyGuid)
        {
            policy = Store.Load("Policies.xml", "Policies").Elements()
                .FirstOrDefault(e => Store.Attribute(e, "policyGUID") == policyGuid);
        }

        public void SelectNode(string name)
        {
            node = policy == null ? null : policy.Element(name);
        }

        public bool MoveFirstSubNode(string name)
        {
            subNode = node == null ? null : node.Element(name);
            return subNode != null;
        }

        public bool MoveNextSubNode(string name)
        {
            subNode = subNode == null ? null : subNode.ElementsAfterSelf(name).FirstOrDefault();
            return subNode != null;
        }

        public string GetSubNodeProperty(string name)
        {
            return Store.Attribute(subNode, name);
        }
    }

    public class ComputerActivityEntry
    {
        public ComputerActivityEntry()
        {
            ActivityMessage = "";
        }

        public ComputerActivityEntry(string message, double date)
        {
            ActivityMessage = message;
            ActivityDate = date;
        }

        public string ActivityMessage { get; set; }
        /// <summary>OLE Automation date.</summary>
        public double ActivityDate { get; set; }
    }

    /// <summary>
    /// Activity.xml: the computer activity messages, oldest first.
    /// </summary>
    public class ComputerActivityHistory : StoreTable
    {
        public ComputerActivityHistory() : base("Activity.xml", "Activities")
        {
        }

        public int ActivityCount()
        {
            lock (this)
                return Root.Elements().Count();
        }

        public void InsertEntry(ComputerActivityEntry entry)
        {
            lock (this)
                Root.Add(new XElement("Activity", new XAttribute("date", entry.ActivityDate),
                    new XAttribute("message", entry.ActivityMessage)));
        }

        private ComputerActivityEntry Entry()
        {
            return current == null ? null :
                new ComputerActivityEntry((string)current.Attribute("message"), (double)current.Attribute("date"));
        }

        public ComputerActivityEntry GetFirstActivity()
        {
            lock (this)
            {
                MoveTo(Root.Elements().FirstOrDefault());
                return Entry();
            }
        }

        public ComputerActivityEntry GetNextActivity()
        {
            lock (this)
            {
                MoveNext();
                return Entry();
            }
        }

        public void DeleteFirstNEntries(int count)
        {
            lock (this)
                foreach (XElement entry in Root.Elements().Take(count).ToList())
                    entry.Remove();
        }

        public void DeleteAllEntries()
        {
            lock (this)
                Root.RemoveNodes();
        }
    }

    /// <summary>
    /// ModuleStrings.xml: the texts of each module, by id.
    /// </summary>
    public class ModuleStrings
    {
        private string module = "";

        public void SetModule(string name)
        {
            module = name;
        }

        public string GetString(string id)
        {
            XElement text = Store.Load("ModuleStrings.xml", "ModuleStrings").Elements()
                .Where(m => Store.Attribute(m, "name") == module).Elements()
                .FirstOrDefault(s => Store.Attribute(s, "id") == id);
            return text == null ? "" : text.Value;
        }
    }

    public class HelpTopics
    {
        public string GetText(string name)
        {
            return Store.Read("HelpTopics.xml", name);
        }
    }

    public class Branding
    {
        public string GetProperty(string name)
        {
            return Store.Read("Branding.xml", name);
        }
    }

    /// <summary>
    /// The licence key stored in Licensing.xml; none is shipped.
    /// </summary>
    public class Licensing
    {
        public string GetLicenseKey()
        {
            return Store.Read("Licensing.xml", "LicenseKey");
        }
    }
}
