// Stand-in for the product's shared operation types (OpCommon) that the discovery and deployment
// services send to the Computers page.
namespace OpCommon
{
    public enum DiscoveryStatus
    {
        UNKNOWN,
        DISCOVERY_STARTED,
        DISCOVERY_ACTIVE,
        DISCOVERY_FINISHED,
        NEW_COMPUTER_ADDED,
        DISCOVERY_ALERT
    }

    public class DiscoveryEntry
    {
        public DiscoveryStatus discoveryStatus;
        /// <summary>For NEW_COMPUTER_ADDED the List&lt;ESECCrmi.Computer&gt; found.</summary>
        public object data;
    }

    public enum DeploymentResultType
    {
        INSTALLED,
        UNINSTALLED,
        UPDATED
    }

    public class DeploymentResult
    {
        public DeploymentResultType type;
        /// <summary>The ESECCrmi.Computer deployed.</summary>
        public object data;
    }
}
