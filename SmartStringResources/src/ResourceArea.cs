/*
 * A node in the tree of resource areas built from underscore-separated keys, with its child areas
 * and the values that end at it.
 */
namespace SmartStringResources
{
	using System.Collections.Generic;
	using System.Diagnostics;

	[DebuggerDisplay("Name = {Name}, NestedAreas = {NestedAreas.Count}, Values = {Values.Count}")]
	public class ResourceArea
	{
		public ResourceArea()
		{
			NestedAreas = new List<ResourceArea>();
			Values = new List<ResourceValue>();
		}

		public string Name { get; set; } = null!;
        public string ValidIdentifierName { get; set; } = null!;
        /// <summary>
        /// Key text in front of this area's children, e.g. "Errors_" for a top-level area named
        /// Errors. It is empty for the root.
        /// </summary>
        public string Prefix { get; set; } = null!;

		public List<ResourceArea> NestedAreas { get; private set; }
		public List<ResourceValue> Values { get; private set; }
	}
}
