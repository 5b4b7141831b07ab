/*
 * Network resource types as int codes, where Any is 0.
 */
namespace SelbeNia.Classes.NetworkHelper
{
    public enum ResourceType
    {
        Any = 0,
        Disk = 1,
        Print = 2,
        Reserved = 8
    }
}
