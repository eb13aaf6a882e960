/*
 * Plain field holders for a policy, a computer, and a user or group entry, with no logic of their
 * own.
 */
namespace Computers
{
    public class PolicyEntry
    {
        public string Description;
        public string PolicyGuid;
    }

    public class ComputerData
    {
        public string ComputerName;
    }

    public class UserGroupData
    {
        public bool IsGroup;
        public string UserName;
        public string UserDescription;
        public string Sid;
    }
}
