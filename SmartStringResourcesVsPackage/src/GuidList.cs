/*
 * Holds the package and command-set GUIDs as string constants, which attributes can use, and
 * parses the command-set string into a Guid once.
 */
using System;

namespace SmartStringResources.VsPackage
{
    static class GuidList
    {
        public const string guidSmartStringResourcesVSPackagePkgString = "a3d4d1e7-a647-49b3-92f1-598811dcd79b";
        public const string guidSmartStringResourcesVSPackageCmdSetString = "028b25d8-7522-4e58-91bf-5bb8bc2c134b";

        public static readonly Guid guidSmartStringResourcesVSPackageCmdSet = new Guid(guidSmartStringResourcesVSPackageCmdSetString);
    };
}
