namespace SmartStringResources.Properties
{
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Globalization;
	using System.Resources;
	using System.Text;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	
    internal partial class Resources
    {
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					var temp = new ResourceManager("SmartStringResources.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}

				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string AreaNameAlreadyInUse => ResourceManager.GetString("AreaNameAlreadyInUse", resourceCulture);

        internal static string MaxAreaDepthMustBeGreaterOrEqualToZero => ResourceManager.GetString("MaxAreaDepthMustBeGreaterOrEqualToZero", resourceCulture);

        internal static string ParentProjectItemFound => ResourceManager.GetString("ParentProjectItemFound", resourceCulture);

        internal static string ProjectItemDeleted => ResourceManager.GetString("ProjectItemDeleted", resourceCulture);

        internal static string ResourceFileNotFound => ResourceManager.GetString("ResourceFileNotFound", resourceCulture);

        internal static string ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName => ResourceManager.GetString("ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName", resourceCulture);

        internal static string TemplateMustBeRunFromVisualStudio => ResourceManager.GetString("TemplateMustBeRunFromVisualStudio", resourceCulture);
    }
}
