using EnvDTE;

namespace SmartStringResources.Dte
{
    public static class ProjectItemExtensions
    {
        /// <summary>
        /// Returns the CustomToolNamespace property of a ProjectItem as a string. May be null if not set.
        /// </summary>
        public static string GetCustomToolNamespace(this ProjectItem projectItem)
        {
            // Null when the item, its properties or the value are missing, or when the value is
            // not a string.
            return projectItem?.Properties?.GetPropertyValue("CustomToolNamespace");
        }

        /// <summary>
        /// Returns the CustomTool property of a ProjectItem as a string.
        /// </summary>
        public static string GetCustomTool(this ProjectItem projectItem)
        {
            // Null under the same conditions as the custom tool namespace.
            return projectItem?.Properties?.GetPropertyValue("CustomTool");
        }
    }
}
