// Stand-in for Visual Studio's automation objects (EnvDTE): a project over a real .csproj or
// .vbproj file on disk (MSBuild XML), holding only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using static EnvDTE.CodeModelLanguageConstants;

namespace SmartStringResources.VisualStudio
{
    public class Project : Automation
    {
        private static readonly Dictionary<string, string> Languages = new Dictionary<string, string>
        {
            [".csproj"] = vsCMLanguageCSharp,
            [".vbproj"] = vsCMLanguageVB,
            [".vcxproj"] = vsCMLanguageVC,
        };

        private readonly XDocument _xml;

        public Project(Dte dte, string fileName) : base(typeof(EnvDTE.Project))
        {
            Dte = dte;
            FullName = Path.GetFullPath(fileName);
            _xml = XDocument.Load(FullName);
            ProjectItems = new ProjectItems(this, null);
        }

        internal Dte Dte { get; }

        public string FullName { get; }

        public ProjectItems ProjectItems { get; }

        public CodeModel CodeModel => new CodeModel { Language = Languages[Path.GetExtension(FullName)] };

        public Properties Properties => new Properties(("RootNamespace", RootNamespace));

        private XNamespace Namespace => _xml.Root.Name.Namespace;

        private string RootNamespace => _xml.Root.Elements(Namespace + "PropertyGroup").Elements(Namespace + "RootNamespace").FirstOrDefault()?.Value
            ?? Path.GetFileNameWithoutExtension(FullName);

        /// <summary>
        /// Every item of the project, nested or not: the includes of its item groups.
        /// </summary>
        internal IEnumerable<ProjectItem> Items => _xml.Root.Elements(Namespace + "ItemGroup").Elements()
            .Where(e => e.Attribute("Include") != null && !e.Name.LocalName.EndsWith("Reference"))
            .Select(e => new ProjectItem(this, e));

        internal ProjectItem Find(string fullPath)
        {
            return Items.FirstOrDefault(i => i.FullPath == Path.GetFullPath(fullPath));
        }

        internal string GetFullPath(string include)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(FullName), include.Replace('\\', Path.DirectorySeparatorChar)));
        }

        /// <summary>
        /// The namespace Visual Studio gives a new file in the folder of the item: the root
        /// namespace and the folders in C#, none in Visual Basic, whose root namespace is implicit.
        /// </summary>
        internal string GetNamespaceHint(ProjectItem projectItem)
        {
            if (CodeModel.Language == vsCMLanguageVB)
                return null;

            var folders = projectItem.Include.Split('\\');
            return string.Join(".", new[] { RootNamespace }.Concat(folders.Take(folders.Length - 1)));
        }

        /// <summary>
        /// Lists the file in the project file, under the parent item if one is given, and raises
        /// ItemAdded; a file already listed is not listed twice.
        /// </summary>
        internal ProjectItem Add(string fullPath, ProjectItem parent, string customTool)
        {
            var projectItem = Find(fullPath);
            if (projectItem != null)
                return projectItem;

            var include = Uri.UnescapeDataString(new Uri(FullName).MakeRelativeUri(new Uri(fullPath)).ToString()).Replace('/', '\\');
            var itemType = new[] { ".cs", ".vb" }.Contains(Path.GetExtension(fullPath)) ? "Compile"
                : Path.GetExtension(fullPath) == ".resx" ? "EmbeddedResource"
                : "None";
            var element = new XElement(Namespace + itemType, new XAttribute("Include", include));
            if (parent != null)
                element.Add(new XElement(Namespace + "DependentUpon", parent.Name));
            if (customTool != null)
                element.Add(new XElement(Namespace + "Generator", customTool));

            var itemGroup = _xml.Root.Element(Namespace + "ItemGroup");
            if (itemGroup == null)
                _xml.Root.Add(itemGroup = new XElement(Namespace + "ItemGroup"));
            itemGroup.Add(element);
            Save();

            projectItem = new ProjectItem(this, element);
            Dte.Output.WriteLine("Project item added: " + include);
            var language = CodeModel.Language;
            (language == vsCMLanguageCSharp ? Dte.Events.CSharpProjectItemsEvents
                : language == vsCMLanguageVB ? Dte.Events.VBProjectItemsEvents
                : null)?.Added(projectItem);
            return projectItem;
        }

        internal void Save()
        {
            _xml.Save(FullName);
        }
    }

    public class ProjectItems : Automation
    {
        private readonly Project _project;
        private readonly ProjectItem _parent;

        public ProjectItems(Project project, ProjectItem parent) : base(typeof(EnvDTE.ProjectItems))
        {
            _project = project;
            _parent = parent;
        }

        public object Parent => (object)_parent ?? _project;

        /// <summary>
        /// Enumerates a copy, so items can be deleted while the collection is walked.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _project.Items.Where(i => i.ParentPath == _parent?.FullPath).Select(i => i.Com).ToList().GetEnumerator();
        }

        public ProjectItem AddFromFile(string fileName)
        {
            return _project.Add(fileName, _parent, null);
        }

        /// <summary>
        /// Creates the file from the item of the template (a .vstemplate in a zip), adds it and,
        /// for a text template, runs its custom tool.
        /// </summary>
        public ProjectItem AddFromTemplate(string fileName, string name)
        {
            var fullPath = Path.Combine(Path.GetDirectoryName(_parent?.FullPath ?? _project.FullName), name);
            using (var zip = ZipFile.OpenRead(fileName))
            {
                var template = XDocument.Load(zip.Entries.Single(e => e.Name.EndsWith(".vstemplate")).Open());
                var item = template.Descendants(template.Root.Name.Namespace + "ProjectItem").Single();
                zip.GetEntry(item.Value).ExtractToFile(fullPath, true);

                var projectItem = _project.Add(fullPath, _parent, (string)item.Attribute("CustomTool"));
                projectItem.RunCustomTool();
                return projectItem;
            }
        }
    }

    public class ProjectItem : Automation
    {
        private readonly XElement _element;

        public ProjectItem(Project project, XElement element) : base(typeof(EnvDTE.ProjectItem))
        {
            ContainingProject = project;
            _element = element;
        }

        public Project ContainingProject { get; }

        internal string Include => _element.Attribute("Include").Value;

        internal string FullPath => ContainingProject.GetFullPath(Include);

        /// <summary>
        /// The full path of the item this one depends on, or null at the top of the project.
        /// </summary>
        internal string ParentPath => GetMetadata("DependentUpon") is string dependentUpon
            ? Path.GetFullPath(Path.Combine(Path.GetDirectoryName(FullPath), dependentUpon))
            : null;

        public string Name => Path.GetFileName(FullPath);

        public short FileCount => 1;

        /// <summary>
        /// As in Visual Studio, index 0 and 1 both give the file.
        /// </summary>
        public string get_FileNames(short index)
        {
            return FullPath;
        }

        public ProjectItems ProjectItems => new ProjectItems(ContainingProject, this);

        public ProjectItems Collection => new ProjectItems(ContainingProject, ParentPath == null ? null : ContainingProject.Find(ParentPath));

        public Properties Properties => new Properties(("CustomTool", GetMetadata("Generator")), ("CustomToolNamespace", GetMetadata("CustomToolNamespace")));

        public void Delete()
        {
            _element.Remove();
            ContainingProject.Save();
            File.Delete(FullPath);
        }

        public void Save(string fileName)
        {
            ContainingProject.Dte.Output.WriteLine("Saved: " + Include);
            RunCustomTool();
            ContainingProject.Dte.Events.DocumentEvents.Saved(new Document(this));
        }

        /// <summary>
        /// Only the text templating custom tool is run here.
        /// </summary>
        internal void RunCustomTool()
        {
            if (GetMetadata("Generator") == "TextTemplatingFileGenerator")
                TextTemplatingHost.Run(this);
        }

        private string GetMetadata(string name)
        {
            return _element.Element(_element.Name.Namespace + name)?.Value;
        }
    }

    public class Properties : Automation
    {
        private readonly (string Name, object Value)[] _properties;

        public Properties(params (string Name, object Value)[] properties) : base(typeof(EnvDTE.Properties))
        {
            _properties = properties;
        }

        public IEnumerator GetEnumerator()
        {
            return _properties.Select(p => new Property { Name = p.Name, Value = p.Value }.Com).GetEnumerator();
        }
    }

    public class Property : Automation
    {
        public Property() : base(typeof(EnvDTE.Property))
        {
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class CodeModel : Automation
    {
        public CodeModel() : base(typeof(EnvDTE.CodeModel))
        {
        }

        public string Language { get; set; }
    }
}
