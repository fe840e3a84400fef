/*
 * One inline resx entry. The constructor extracts the placeholders from the value text, and Name
 * and both identifier names are filled in later by ResourceFile's Build.
 */
namespace SmartStringResources
{
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;

	[DebuggerDisplay("{Name} = {Value}")]
	public class ResourceValue
	{
		public ResourceValue(string resourceName, string resourceValue)
		{
			ResourceKey = resourceName;
			Value = resourceValue;
			FormatNames = StringFormatWithExtension.GetParameters(resourceValue).ToList();
			HasFormat = FormatNames.Any();
		}

		public string Name { get; set; } = null!;
        public string ValidIdentifierName { get; set; } = null!;

		public string ResourceKey { get; set; } = null!;
        public string ValidIdentifierResourceKey { get; set; } = null!;

		public string Value { get; set; } = null!;
		/// <summary>
		/// Computed once in the constructor, so it does not follow later replacement of
		/// FormatNames.
		/// </summary>
		public bool HasFormat { get; private set; }
		public List<FormatExpression> FormatNames { get; set; } = null!;
	}
}
