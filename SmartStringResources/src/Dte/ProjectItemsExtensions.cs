/*
 * Finds the project item for a full file path by descending the item tree along items that have a
 * file name forming a prefix of the path.
 */
using System.Linq;
using EnvDTE;

namespace SmartStringResources.Dte
{
    public static class ProjectItemsExtensions
    {
        public static ProjectItem GetProjectItemByFullPath(this ProjectItems projectItems, string fullPath)
        {
            // FileNames is 1-based, hence Range(1, FileCount), and items without files are
            // skipped. An item named "Res\" prefixes "Res\a.resx", so the search recurses into
            // that item; null means nothing matched.
            var projectItemPaths = from pi in projectItems.OfType<ProjectItem>()
                                   where pi.FileCount > 0
                                   select new { ProjectItem = pi, FullPath = Enumerable.Range(1, (int)pi.FileCount).Select(i => pi.get_FileNames((short)i)).FirstOrDefault(fullPath.StartsWith) };

            var file = projectItemPaths.FirstOrDefault(pi => pi.FullPath != null);
            if (file == null) return null;

            return file.FullPath == fullPath 
                ? file.ProjectItem 
                : file.ProjectItem.ProjectItems.GetProjectItemByFullPath(fullPath);
        }
    }
}
