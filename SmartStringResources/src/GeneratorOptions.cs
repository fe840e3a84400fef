using System.CodeDom;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace SmartStringResources
{
    public class GeneratorOptions
    {
        /// <summary>
        /// These tokens can appear in the target namespace and class name options and are replaced
        /// at generation time.
        /// </summary>
        public const string TargetResourcesNamespaceTemplate = "#TargetResourcesNamespace#";
        public const string TargetResourcesClassNameTemplate = "#TargetResourcesClassName#";

        /// <summary>
        /// The default tokens take the resource file's own namespace and class name.
        /// </summary>
        public const string DefaultResourcesNamespaceTemplate = "#DefaultResourcesNamespace#";
        public const string DefaultResourcesClassNameTemplate = "#DefaultResourcesClassName#";

        /// <summary>
        /// Used to determine whether to generate the resource definitions and their accessors.
        /// </summary>
        public bool GenerateResources { get; set; } = true;

        /// <summary>
        /// The accessibility level of the resource class and its accessors.
        /// </summary>
        public AccessibilityLevel ResourcesAccessibilityLevel { get; set; }

        /// <summary>
        /// Determine whether or not to generate resource keys
        /// </summary>
        public bool GenerateResourceKeys { get; set; } = true;

        /// <summary>
        /// The accessibility level of the resource keys class and its keys.
        /// </summary>
        public AccessibilityLevel ResourceKeysAccessibilityLevel { get; set; }

        /// <summary>
        /// Options to overload the namespace and class name of the resources generated
        /// </summary>
        public string TargetResourcesNamespace { get; set; }
        /// <summary>
        /// When null, the class name of the resource file is used.
        /// </summary>
        public string TargetResourcesClassName { get; set; }

        /// <summary>
        /// Options to overload the default namespace and class name of the resource keys generated
        /// </summary>
        public string TargetResourceKeysNamespace { get; set; }
        /// <summary>
        /// When null, the resources class name with "Keys" appended is used.
        /// </summary>
        public string TargetResourceKeysClassName { get; set; }

        /// <summary>
        /// Specifies how deep the accessors go.
        /// </summary>
        public int? MaxAreaDepth { get; set; }
    }
}
