namespace SmartStringResources.Properties.Strings {
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    ///   Provides access to a strongly-typed resource.
    /// </summary>
    [GeneratedCode("SmartStringResources", "1.1.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [SuppressMessage( "StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated file." )]
    [SuppressMessage( "StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Generated file." )]
    [SuppressMessage( "StyleCop.CSharp.SpacingRules", "SA1027:UseTabsCorrectly", Justification = "Generated code." )]
    public class Resources
    {
        /// <summary>
        ///   Looks up a localized string similar to Area name '{value}' is already in use in area '{area}'..
        /// </summary>
        public static string AreaNameAlreadyInUse( object value, object area, [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.AreaNameAlreadyInUse.FormatWith( Tuple.Create( "value", value ), Tuple.Create( "area", area ) );
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "AreaNameAlreadyInUse", resourceCulture ).FormatWith( Tuple.Create( "value", value ), Tuple.Create( "area", area ) );
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximum area depth must be 0 or greater..
        /// </summary>
        public static string MaxAreaDepthMustBeGreaterOrEqualToZero( [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.MaxAreaDepthMustBeGreaterOrEqualToZero;
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "MaxAreaDepthMustBeGreaterOrEqualToZero", resourceCulture );
        }

        /// <summary>
        ///   Looks up a localized string similar to Parent project item found: {projectItem}.
        /// </summary>
        public static string ParentProjectItemFound( object projectItem, [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.ParentProjectItemFound.FormatWith( Tuple.Create( "projectItem", projectItem ) );
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "ParentProjectItemFound", resourceCulture ).FormatWith( Tuple.Create( "projectItem", projectItem ) );
        }

        /// <summary>
        ///   Looks up a localized string similar to Project item deleted: '{projectItem}'..
        /// </summary>
        public static string ProjectItemDeleted( object projectItem, [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.ProjectItemDeleted.FormatWith( Tuple.Create( "projectItem", projectItem ) );
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "ProjectItemDeleted", resourceCulture ).FormatWith( Tuple.Create( "projectItem", projectItem ) );
        }

        /// <summary>
        ///   Looks up a localized string similar to {fileName} not found. 
        /// </summary>
        public static string ResourceFileNotFound( object fileName, [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.ResourceFileNotFound.FormatWith( Tuple.Create( "fileName", fileName ) );
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "ResourceFileNotFound", resourceCulture ).FormatWith( Tuple.Create( "fileName", fileName ) );
        }

        /// <summary>
        ///   Looks up a localized string similar to ResourceNamespace and ClassName should not equal Keys Namespace and ClassName..
        /// </summary>
        public static string ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName( [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName;
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName", resourceCulture );
        }

        /// <summary>
        ///   Looks up a localized string similar to The template must be run from Visual Studio..
        /// </summary>
        public static string TemplateMustBeRunFromVisualStudio( [Optional] CultureInfo resourceCulture )
        {
            if ( object.ReferenceEquals( resourceCulture, null ) )
                return global::SmartStringResources.Properties.Resources.TemplateMustBeRunFromVisualStudio;
            return global::SmartStringResources.Properties.Resources.ResourceManager.GetString( "TemplateMustBeRunFromVisualStudio", resourceCulture );
        }
    }

    [GeneratedCode("SmartStringResources", "1.1.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated file.")]
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Generated file.")]
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:UseTabsCorrectly", Justification = "Generated code.")]
    internal class ResourcesKeys
    {
        public const string AreaNameAlreadyInUse = "AreaNameAlreadyInUse";

        public const string MaxAreaDepthMustBeGreaterOrEqualToZero = "MaxAreaDepthMustBeGreaterOrEqualToZero";

        public const string ParentProjectItemFound = "ParentProjectItemFound";

        public const string ProjectItemDeleted = "ProjectItemDeleted";

        public const string ResourceFileNotFound = "ResourceFileNotFound";

        public const string ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName = "ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName";

        public const string TemplateMustBeRunFromVisualStudio = "TemplateMustBeRunFromVisualStudio";
    }
}
