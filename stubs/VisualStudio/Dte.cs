// Stand-in for Visual Studio's automation objects (EnvDTE): the DTE of one open project, its
// events, its solution and its documents, holding only the members called.
using System;
using System.IO;

namespace SmartStringResources.VisualStudio
{
    public class Dte : Automation, IServiceProvider
    {
        public Dte(string projectFile, TextWriter output) : base(typeof(EnvDTE.DTE))
        {
            Output = output;
            Project = new Project(this, projectFile);
        }

        /// <summary>
        /// Where Visual Studio's output window writes.
        /// </summary>
        public TextWriter Output { get; }

        public Project Project { get; }

        public Document ActiveDocument { get; set; }

        public Solution Solution { get; } = new Solution();

        public Events Events { get; } = new Events();

        /// <summary>
        /// Visual Studio answers many service types; this stub gives an object only for DTE and
        /// null for every other type.
        /// </summary>
        public object GetService(Type serviceType)
        {
            return serviceType == typeof(EnvDTE.DTE) ? Com : null;
        }
    }

    public class Solution : Automation
    {
        public Solution() : base(typeof(EnvDTE.Solution), typeof(EnvDTE100.Solution4))
        {
        }

        /// <summary>
        /// The item templates the package ships lie in its build output, beside this program, as
        /// the extension installs them.
        /// </summary>
        public string GetProjectItemTemplate(string templateName, string language)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ItemTemplates", language, templateName);
        }
    }

    public class Events : Automation
    {
        public Events() : base(typeof(EnvDTE.Events))
        {
        }

        internal readonly DocumentEvents DocumentEvents = new DocumentEvents();
        internal readonly ProjectItemsEvents CSharpProjectItemsEvents = new ProjectItemsEvents();
        internal readonly ProjectItemsEvents VBProjectItemsEvents = new ProjectItemsEvents();

        /// <summary>
        /// The window filter is ignored here. In Visual Studio, a filter limits the events to that
        /// one document; in this stub every saved document reaches each handler.
        /// </summary>
        public DocumentEvents get_DocumentEvents(EnvDTE.Document windowFilter)
        {
            return DocumentEvents;
        }

        public object GetObject(string name)
        {
            return name == nameof(CSharpProjectItemsEvents) ? CSharpProjectItemsEvents
                : name == nameof(VBProjectItemsEvents) ? VBProjectItemsEvents
                : null;
        }
    }

    public class DocumentEvents : Automation
    {
        public DocumentEvents() : base(typeof(EnvDTE.DocumentEvents))
        {
        }

        public event EnvDTE._dispDocumentEvents_DocumentSavedEventHandler DocumentSaved;

        internal void Saved(Document document)
        {
            DocumentSaved?.Invoke((EnvDTE.Document)document.Com);
        }
    }

    public class ProjectItemsEvents : Automation
    {
        public ProjectItemsEvents() : base(typeof(EnvDTE.ProjectItemsEvents))
        {
        }

        public event EnvDTE._dispProjectItemsEvents_ItemAddedEventHandler ItemAdded;

        internal void Added(ProjectItem projectItem)
        {
            ItemAdded?.Invoke((EnvDTE.ProjectItem)projectItem.Com);
        }
    }

    public class Document : Automation
    {
        public Document(ProjectItem projectItem) : base(typeof(EnvDTE.Document))
        {
            ProjectItem = projectItem;
        }

        public ProjectItem ProjectItem { get; }

        public string Name => ProjectItem.Name;

        public string FullName => ProjectItem.FullPath;
    }
}
