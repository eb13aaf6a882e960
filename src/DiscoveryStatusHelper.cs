/*
 * Holds a single OpCommon.DiscoveryStatus value in a mutable reference type.
 */
namespace Computers
{
    public class DiscoveryStatusHelper
    {
        public OpCommon.DiscoveryStatus status;
    }
}
