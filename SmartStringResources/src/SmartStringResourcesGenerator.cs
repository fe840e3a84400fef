/*
 * Entry point called from a text-template host. It requires a Visual Studio DTE, finds the resx
 * beside the template, and fills in Default accessibility levels from the resx custom tool. It
 * then deletes other child items of the template, and writes and registers the generated code
 * file. Problems are returned as message text rather than thrown, and on success the return value
 * is a log of found and deleted items.
 */
namespace SmartStringResources {
	using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using System.IO;
	using System.Linq;
    using System.Runtime.Remoting.Messaging;
    using Properties.Strings;
	using SmartStringResources.CodeDom;
	using SmartStringResources.Dte;
	using dte = EnvDTE;

	[SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Smart", Justification = "Named so that an EnvDTE namespace can be used." )]
	[SuppressMessage( "Microsoft.Usage", "CA2204:Literals should be spelled correctly", MessageId = "Namespace", Justification = "Dynamic text is supported in the format.")]
	public static class SmartStringResourcesGenerator {
		public static string Generate(
			object host,
			string templateFile,
			GeneratorOptions options = null ) {
			return Generate( host, templateFile, new FileSystemService(), options );
		}

		public static string Generate(
			object host,
			string templateFile,
			IFileSystemService fileSystemService,
			GeneratorOptions options = null ) {
			var builder = new System.Text.StringBuilder();

			// The options object is changed further down when accessibility levels are filled in,
			// so a caller's instance is changed in place.
			if (options == null)
				options = new GeneratorOptions();

			var serviceProvider = host as IServiceProvider;
			if (serviceProvider == null)
				return Resources.TemplateMustBeRunFromVisualStudio();

			var dte = serviceProvider.GetService(typeof (dte.DTE)) as dte.DTE;
			if (dte == null)
				return Resources.TemplateMustBeRunFromVisualStudio();

			// The resx is the template path with its extension replaced, e.g. "Strings.tt" becomes
			// "Strings.resx".
			var resourceFile = GetResourcesFileName(templateFile);
			if (!fileSystemService.Exists(resourceFile))
				return Resources.ResourceFileNotFound(Path.GetFileName(resourceFile));

			var project = dte.GetProject();
			var parentProjectItem = project.GetProjectItemByFullPath(templateFile);

			builder.AppendLine(Resources.ParentProjectItemFound(parentProjectItem.Name));

			// Both Default levels share a single lookup: a custom tool name containing "Public"
			// gives Public, and anything else, including no tool, gives Internal.
			if(options.ResourcesAccessibilityLevel == AccessibilityLevel.Default || options.ResourceKeysAccessibilityLevel == AccessibilityLevel.Default)
			{
				var accessibilityLevel = GetAccessibilityLevel(project, resourceFile);
				if(options.ResourcesAccessibilityLevel == AccessibilityLevel.Default)
				{
					options.ResourcesAccessibilityLevel = accessibilityLevel;
				}
				if(options.ResourceKeysAccessibilityLevel == AccessibilityLevel.Default)
				{
					options.ResourceKeysAccessibilityLevel = accessibilityLevel;
				}
			}

			var codeDomProvider = CodeDomProvider.CreateProvider(project.GetLanguage());

			// The code file name appends the provider extension to the full template name, e.g.
			// "Strings.tt" becomes "Strings.tt.cs" for C#.
			var codeFileName = GetCodeFileName(templateFile, codeDomProvider);
			// Every child of the template item whose first file path differs from the code file is
			// removed from the project.
			foreach (var projectItem in parentProjectItem.ProjectItems.OfType<dte.ProjectItem>().Where(pi => pi.FileNames[0] != codeFileName))
			{
				builder.AppendLine(Resources.ProjectItemDeleted(projectItem.Name));
				projectItem.Delete();
			}

			var rootNamespace = project.GetRootNamespace();
			// Uses the resx custom tool namespace when it is set, and otherwise the
			// "NamespaceHint" from the logical call context, which can be null.
			var resourcesNamespace = GetNamespace(project, resourceFile, codeDomProvider);

			// FileMode.Create truncates any earlier output. The file is added to the project
			// before its contents are written, and both happen inside the using block.
			using (var stream = fileSystemService.GetStreamWriter(codeFileName, FileMode.Create)) {
				parentProjectItem.ProjectItems.AddFromFile(codeFileName);
				stream.Write(GenerateContents(codeDomProvider, resourceFile, rootNamespace, resourcesNamespace, fileSystemService, options));
			}

			return builder.ToString();
		}

		private static AccessibilityLevel GetAccessibilityLevel(dte.Project project, string resourceFile)
		{
			var projectItem = project.GetProjectItemByFullPath(resourceFile);

			var customTool = projectItem.GetCustomTool();
			if(customTool != null && customTool.Contains("Public"))
			{
				return AccessibilityLevel.Public;
			}
			return AccessibilityLevel.Internal;
		}

		private static string GetResourcesFileName( string templateFile ) {
			return Path.ChangeExtension( templateFile, "resx" );
		}

		private static string GetCodeFileName( string templateFile, CodeDomProvider codeDomProvider ) {
			return templateFile + "." + codeDomProvider.GetFileExtension();
		}

		private static string GetNamespace( dte.Project project, string resourceFile, CodeDomProvider provider ) {
			var defaultValue = GetDefaultNamespace();
			var projectItem = project.GetProjectItemByFullPath( resourceFile );
			if( projectItem == null )
				return defaultValue;

			var ns = projectItem.GetCustomToolNamespace();
			if( string.IsNullOrEmpty( ns ) )
				return defaultValue;

			return GetValidNamespaceName( ns, provider );
		}

		/// <summary>
		/// Returns null when no string "NamespaceHint" is stored in the logical call context.
		/// </summary>
		private static string? GetDefaultNamespace() {
			return CallContext.LogicalGetData( "NamespaceHint" ) as string;
		}

		[SuppressMessage( "Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase" )]
		private static string GetValidNamespaceName(string @namespace, CodeDomProvider provider) {
			// A single-segment name is kept as is when it is already a valid identifier.
			// Otherwise, each dot-separated segment is made valid separately and then rejoined.
			var namespaceParts = @namespace.Split( '.' );
			if (namespaceParts.Count() == 1) {
				if (!provider.IsValidIdentifier(@namespace))
					return CodeDomUtils.GetValidIdentifier(provider, @namespace, true);

				return @namespace;
			}

			return string.Join( ".", namespaceParts
				.Select(p => CodeDomUtils.GetValidIdentifier(provider, p)).ToArray() );
		}

		private static string GenerateContents(CodeDomProvider codeDomProvider, string resourceFile, string rootNamespace, string resourcesNamespace, IFileSystemService fileSystemService, GeneratorOptions options = null)
		{
			// Reads the resx, builds the compile unit, and renders it with block bracing and
			// four-space indentation.
			var stringWriter = new StringWriter();
			using (var stream = fileSystemService.OpenFileStream(resourceFile))
			{
				var compileUnit = GenerateCompileUnit( stream, resourceFile, rootNamespace, resourcesNamespace, codeDomProvider, options );
				codeDomProvider.GenerateCodeFromCompileUnit( compileUnit, stringWriter, new CodeGeneratorOptions {
					BlankLinesBetweenMembers = true,
					BracingStyle = "Block",
					ElseOnClosing = false,
					IndentString = "    "
				} );
				return stringWriter.GetStringBuilder().ToString();
			}
		}

		public static CodeCompileUnit GenerateCompileUnit(Stream resource, string resourceFile, string rootNamespace, string resourcesNamespace, CodeDomProvider provider, GeneratorOptions options = null)
		{
			// Disposing the StreamReader also closes the passed resource stream, so callers must
			// not reuse it.
			using (var reader = new StreamReader(resource))
			{
				var resourceFileInfo = new ResourceFileInfo( rootNamespace, resourcesNamespace, resourceFile );
				return CompileUnitGenerator.GenerateCompileUnit(reader, resourceFileInfo, provider, options);
			}
		}
	}
}
