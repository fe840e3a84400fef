/*
 * Reads a named DTE property as a string: the first property with that name, or null when none
 * exists or its value is not a string.
 */
using System.Linq;
using EnvDTE;

namespace SmartStringResources.Dte
{
    public static class PropertiesExtensions
    {
        public static string GetPropertyValue(this EnvDTE.Properties properties, string propertyKey)
        {
            return (from p in properties.OfType<Property>() where p.Name == propertyKey select p.Value as string).FirstOrDefault();
        }
    }
}
