/*
 * Holds one named placeholder taken from a resource string, its format, and an identifier-safe
 * name.
 */
namespace SmartStringResources {
	using System.Diagnostics;

	[DebuggerDisplay("Name = {Name}, Format = {Format}")]
	public class FormatExpression {
		public string Name { get; set; } = null!;
        public string ValidIdentifierName { get; set; } = null!;

		public string Format { get; set; } = null!;
	}
}
