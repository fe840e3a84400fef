/*
 * Returns the project that owns the active document, or null when the DTE is null.
 */
using EnvDTE;

namespace SmartStringResources.Dte
{
    public static class DteExtensions
    {
        public static Project GetProject(this DTE dte)
        {
            return dte?.ActiveDocument.ProjectItem.ContainingProject;
        }
    }
}
