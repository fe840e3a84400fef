/*
 * Holds default resources namespace and class-name templates as strings, plus target templates as
 * functions that produce strings when called.
 */
namespace SmartStringResources {
	using System;

	internal class TemplateVariables {
		public string DefaultResourcesNamespaceTemplate { get; set; } = null!;
		public string DefaultResourcesClassNameTemplate { get; set; } = null!;

		public Func<string> TargetResourcesNamespaceTemplate { get; set; } = null!;
		public Func<string> TargetResourcesClassNameTemplate { get; set; } = null!;
	}
}
