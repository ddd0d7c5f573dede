/*
 * Holds the registry key path and value-name constants.
 */
namespace geoloc
{
    public static class RegKeys
    {
        public const string Setup = @"Software\IxraDex\FenteTo\Setup";
    }

    public static class RegSubKeys
    {
        public const string IpLookup = "IPL";
    }

}
