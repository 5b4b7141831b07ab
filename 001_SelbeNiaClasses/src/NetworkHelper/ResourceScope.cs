/*
 * Network resource scopes numbered from 1, with Connected as 1 and Context as 5.
 */
namespace SelbeNia.Classes.NetworkHelper
{
    public enum ResourceScope
    {
        Connected = 1,
        GlobalNetwork,
        Remembered,
        Recent,
        Context
    }
}
