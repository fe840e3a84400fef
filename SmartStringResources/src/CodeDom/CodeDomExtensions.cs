/*
 * Helpers for building CodeDOM trees. They wrap text as an XML summary documentation comment,
 * attach attributes whose arguments are all string literals, and choose a file extension for a
 * code provider.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Linq;

namespace SmartStringResources.CodeDom
{
    public static class CodeDomExtensions
    {
        #region Comments

        /// <summary>
        /// With docComment true, the provider writes the text as documentation comment lines
        /// instead of plain comment lines.
        /// </summary>
        private static void AddComments(this CodeCommentStatementCollection codeComments, string comments, bool docComment = false)
        {
            codeComments.Add(new CodeCommentStatement(comments, docComment));
        }

        public static void AddSummaryComments(this CodeCommentStatementCollection codeComments, string comments)
        {
            // The text goes on its own line between opening and closing summary tags, and is
            // always flagged as a documentation comment.
            codeComments.AddComments(@"<summary>
   " + comments + @"
 </summary>", true);
        }

        #endregion

        #region Attributes

        public static void AddAttribute(this CodeAttributeDeclarationCollection codeAttributes, System.Type attributeType, params string[] arguments)
        {
            // GlobalReference makes the generated code name the attribute type fully qualified
            // from the global namespace. Each string becomes a positional literal argument; none
            // is named.
            codeAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(attributeType, CodeTypeReferenceOptions.GlobalReference),
                arguments.Select(a => new CodeAttributeArgument(new CodePrimitiveExpression(a))).ToArray()));
        }

        #endregion

        #region File Extensions

        public static string GetFileExtension(this CodeDomProvider codeDomProvider)
        {
            var fileExtension = codeDomProvider.FileExtension;
            // A provider that reports "h" is given "cpp" instead. Every other extension passes
            // through unchanged.
            return fileExtension == "h" ? "cpp" : fileExtension;
        }
        
        #endregion
    }
}
