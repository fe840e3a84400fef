/*
 * Hooks the Visual Studio document-saved event and the C# and VB project-item-added events so that
 * a resx file gets a companion .tt file with the same base name, created from the
 * SmartStringResources.zip item template. Initialize runs once the package auto-loads with an open
 * solution; it fetches the DTE, keeps the solution and event objects in fields, and attaches the
 * handlers. Both flags are read from the Options page on every event, so changes take effect
 * without a reload.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.ComponentModel.Design;
using SmartStringResources.Dte;

namespace SmartStringResources.VsPackage
{
    [PackageRegistration(UseManagedResourcesOnly = true)]
    // This attribute is used to register the informations needed to show the this package
    // in the Help/About dialog of Visual Studio.
    [InstalledProductRegistration("#110", "#112", "1.0.0", IconResourceID = 400)]
    [ProvideAutoLoad(UIContextGuids80.SolutionExists)]
    [Guid(GuidList.guidSmartStringResourcesVSPackagePkgString)]
    [ProvideOptionPageAttribute(typeof(Options),
        "Smart String Resources",
        "General",
        101,
        106,
        true)]
    public sealed class SmartStringResourcesPackage : Package
    {
        /// <summary>
        /// The event objects are kept in fields for the package's lifetime because DTE event
        /// objects held only in locals can be collected, after which their handlers stop firing.
        /// </summary>
        private EnvDTE.DocumentEvents _documentEvents;
        private EnvDTE.ProjectItemsEvents _cSharpItemsEvents;
        private EnvDTE.ProjectItemsEvents _vbItemsEvents;
        private EnvDTE100.Solution4 _solution;

        #region Package Members
        public SmartStringResourcesPackage()
            : base()
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            var dte = (EnvDTE.DTE)GetService(typeof(EnvDTE.DTE));
            _solution = (EnvDTE100.Solution4)dte.Solution;
            _documentEvents = dte.Events.DocumentEvents;
            // Project-item events are exposed per language, so C# and VB each get their own object
            // and handler. Items added to projects in any other language raise neither.
            _cSharpItemsEvents = (EnvDTE.ProjectItemsEvents)dte.Events.GetObject("CSharpProjectItemsEvents");
            _vbItemsEvents = (EnvDTE.ProjectItemsEvents)dte.Events.GetObject("VBProjectItemsEvents");

            _documentEvents.DocumentSaved += DocumentEvents_DocumentSaved;
            _cSharpItemsEvents.ItemAdded += _cSharpItemsEvents_ItemAdded;
            _vbItemsEvents.ItemAdded += _vbItemsEvents_ItemAdded;
        }

        protected override void OnLoadOptions(string key, Stream stream)
        {
            base.OnLoadOptions(key, stream);
        }

        void _vbItemsEvents_ItemAdded(EnvDTE.ProjectItem projectItem)
        {
            ItemAdded(projectItem, GetVisualBasicProjectItemTemplate());
        }

        private string GetVisualBasicProjectItemTemplate()
        {
            return _solution.GetProjectItemTemplate("SmartStringResources.zip", "VisualBasic");
        }

        private string GetCSharpProjectItemTemplate()
        {
            return _solution.GetProjectItemTemplate("SmartStringResources.zip", "CSharp");
        }

        private void _cSharpItemsEvents_ItemAdded(EnvDTE.ProjectItem projectItem)
        {
            ItemAdded(projectItem, GetCSharpProjectItemTemplate());
        }

        private void ItemAdded(EnvDTE.ProjectItem projectItem, string itemTemplatePath)
        {
            // Every item added to a C# or VB project arrives here, but only names ending in .resx
            // lead to a new file. The comparison ignores case, so Strings.RESX also matches.
            if (string.Equals(Path.GetExtension(projectItem.Name), ".resx", StringComparison.OrdinalIgnoreCase))
            {
                var options = this.GetOptions();
                if (options.AutoCreate)
                    this.AddTemplateFile(projectItem, itemTemplatePath);
            }
        }

        /// <summary>
        /// Adds the template as a sibling of the given item, in the same project-items collection,
        /// named after the item's first file with a .tt extension.
        /// </summary>
        private EnvDTE.ProjectItem AddTemplateFile(EnvDTE.ProjectItem projectItem, string itemTemplatePath)
        {
            var fileName = GetFileName(projectItem);
            var projectItems = GetParentProjectItems(projectItem);

            return projectItems.AddFromTemplate(itemTemplatePath, fileName);
        }

        private EnvDTE.ProjectItems GetParentProjectItems(EnvDTE.ProjectItem projectItem)
        {
            var collectionParent = projectItem.Collection.Parent;

            if (collectionParent is EnvDTE.Project)
                return ((EnvDTE.Project)collectionParent).ProjectItems;

            if (collectionParent is EnvDTE.ProjectItem)
                return ((EnvDTE.ProjectItem)collectionParent).ProjectItems;

            return null;
        }

        private string GetFileName(EnvDTE.ProjectItem projectItem)
        {
            // An item with no files gives an empty name, which is passed on to AddFromTemplate
            // unchanged.
            if (projectItem.FileCount == 0)
            {
                return string.Empty;
            }

            // For example, C:\Proj\Strings.resx becomes C:\Proj\Strings.tt, a full path in the
            // same folder.
            return Path.ChangeExtension(projectItem.FileNames[0], "tt");
        }

        private Options GetOptions()
        {
            return (Options)GetDialogPage(typeof(Options));
        }

        private void DocumentEvents_DocumentSaved(EnvDTE.Document document)
        {
            if (string.Equals(Path.GetExtension(document.Name), ".resx", StringComparison.OrdinalIgnoreCase))
            {
                var options = this.GetOptions();

                if (options.AutoUpdate)
                {
                    // Looks up the companion by the saved resx's full path with the extension
                    // swapped to .tt, searching within the resx's own collection. A null result
                    // means there is no such item.
                    var ttFullPath = Path.ChangeExtension(document.FullName, "tt");
                    var templateProjectItem = document.ProjectItem.Collection.GetProjectItemByFullPath(ttFullPath);

                    if (options.AutoCreate)
                    {
                        // Creation is also attempted when the project still lists the .tt but its
                        // file is missing from disk.
                        if (templateProjectItem == null || !File.Exists(templateProjectItem.FileNames[0]))
                        {
                            try
                            {
                                // For languages other than VB and C#, GetTemplatePath throws
                                // NotImplementedException, which is caught below.
                                // templateProjectItem then stays as the lookup left it.
                                var itemTemplatePath = GetTemplatePath(document.ProjectItem.ContainingProject.CodeModel.Language);
                                templateProjectItem = this.AddTemplateFile(document.ProjectItem, itemTemplatePath);
                            }
                            catch (NotImplementedException)
                            {
                                // swallow the exception
                            }
                        }
                    }

                    // This runs whenever a .tt item was found or created, even when AutoCreate is
                    // off, so an existing companion is saved after every resx save.
                    if (templateProjectItem != null)
                        templateProjectItem.Save("");
                }
            }
        }

        private string GetTemplatePath(string language)
        {
            switch (language)
            {
                case EnvDTE.CodeModelLanguageConstants.vsCMLanguageVB:
                    return GetVisualBasicProjectItemTemplate();

                case EnvDTE.CodeModelLanguageConstants.vsCMLanguageCSharp:
                    return GetCSharpProjectItemTemplate();
            }

            throw new NotImplementedException();
        }
        #endregion
    }
}
