/*
 * Turns an arbitrary string into an identifier that the given CodeDOM provider accepts. It tries
 * progressively stronger rewrites and returns null when none of them gives a valid identifier.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;

namespace SmartStringResources.CodeDom
{
    public static class CodeDomUtils
	{
		public static string GetValidIdentifier(this CodeDomProvider provider, string identifier, bool isNamespace = false)
		{
			if (identifier == null)
				throw new ArgumentNullException("identifier");
			if (provider == null)
				throw new ArgumentNullException("provider");

			if (provider.IsValidIdentifier(identifier)) return identifier;

		    // Second attempt: every character in CharsToReplace becomes an underscore, so "my-key"
		    // turns into "my_key".
		    identifier = CharsToReplace.Aggregate(identifier, (current, ch) => current.Replace(ch, '_'));
            if (provider.IsValidIdentifier(identifier)) return identifier;

            // Escaping is skipped for namespaces. The last attempt prefixes an underscore, so
            // "1st" can become "_1st"; if even that fails, the caller gets null.
            if (!isNamespace)
            {
                identifier = provider.CreateEscapedIdentifier(identifier);
                if (provider.IsValidIdentifier(identifier)) return identifier;
            }

            identifier = "_" + identifier;
			return provider.IsValidIdentifier(identifier) ? identifier : null;
		}

		private static readonly char[] CharsToReplace = { ' ', (char)0x0A0, ',', ';', '|', '~', '@', '#', '%', '^', '&', '*', '+', '-', '/', '\\', '<', '>', '?', '[', ']', '(', ')', '{', '}', '\"', '\'', '!' };
	}
}
