// Stand-in for the store client's settings (ESECCrmi.Settings): the auto-protect settings
// (AutoProtect.xml) and the users and groups that alerts go to (Users.xml, UserGroups.xml).
using System.Xml.Linq;

namespace ESECCrmi.Settings
{
    /// <summary>
    /// AutoProtect.xml: one attribute per setting; an unset one reads "".
    /// </summary>
    public class AutoProtectSettings : StoreTable
    {
        public AutoProtectSettings() : base("AutoProtect.xml", "AutoProtect")
        {
        }

        public string GetProperty(string name)
        {
            return Store.Attribute(Root, name);
        }

        public void SetProperty(string name, string value)
        {
            Root.SetAttributeValue(name, value);
        }
    }

    /// <summary>
    /// Users.xml: User elements by id, each with sections such as General name="...".
    /// </summary>
    public class Users : StoreTable
    {
        public Users() : base("Users.xml", "Users")
        {
        }

        public bool MoveToUser(string id, bool create)
        {
            return MoveTo(Find("id", id));
        }

        public string GetUserProperty(string section, string name)
        {
            return Store.Attribute(current == null ? null : current.Element(section), name);
        }
    }

    /// <summary>
    /// UserGroups.xml: Group elements by id with their properties.
    /// </summary>
    public class Groups : StoreTable
    {
        public Groups() : base("UserGroups.xml", "UserGroups")
        {
        }

        public bool MoveToGroup(string id, bool create)
        {
            return MoveTo(Find("id", id));
        }

        public string GetGroupProperty(string name)
        {
            return Store.Attribute(current, name);
        }
    }
}
