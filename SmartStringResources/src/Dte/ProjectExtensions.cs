/*
 * Queries on Visual Studio projects: a short language name taken from the code model, a root
 * namespace for VB projects, and lookup of a project item by full file path.
 */
using EnvDTE;

namespace SmartStringResources.Dte
{
    public static class ProjectExtensions
    {
        public static string GetRootNamespace(this Project project)
        {
            // Only VB projects read RootNamespace; every other language gets null.
            return project.GetLanguage() == "VB" ? project.Properties.GetPropertyValue("RootNamespace") : null;
        }

        public static ProjectItem GetProjectItemByFullPath(this Project project, string fullPath)
        {
            return project.ProjectItems.GetProjectItemByFullPath(fullPath);
        }

        public static string GetLanguage(this Project project)
        {
            if (project == null)
                return null;

            // A null project gives null. VC and MC both map to "C++", and any unrecognised
            // language falls back to "C#".
            switch (project.CodeModel.Language)
            {
                case CodeModelLanguageConstants.vsCMLanguageCSharp: return "C#";
                case CodeModelLanguageConstants.vsCMLanguageVC:
                case CodeModelLanguageConstants.vsCMLanguageMC: return "C++";
                case CodeModelLanguageConstants.vsCMLanguageVB: return "VB";
                case "{E6FDF8BF-F3D1-11D4-8576-0002A516ECE8}": return "JScript";
                default: return "C#";
            }
        }
    }
}
