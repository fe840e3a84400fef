/*
 * Builds the CodeDOM compile unit for one resource file, containing a strongly typed accessor
 * class, a class of key constants, or both. GenerateCompileUnit resolves target names and expands
 * template placeholders, then has ResourceFile.Build parse the resource text into a tree of areas.
 * GetAreaClass and GetKeysClass walk that tree recursively, turning each nested area into a nested
 * class. Each resource value becomes a static method, whose body GetResourceMethod assembles from
 * a null-culture check, a default lookup and a ResourceManager lookup. Values with format names
 * are formatted through StringFormatWithExtension.FormatWith.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using SmartStringResources.CodeDom;
using SmartStringResources.Properties.Strings;
using SmartStringResources.Strings;

namespace SmartStringResources
{
    internal class CompileUnitGenerator
    {
        /// <summary>
        /// Null options means all defaults. A negative MaxAreaDepth throws
        /// ArgumentOutOfRangeException, while null passes the check. Resources and keys that
        /// resolve to the same namespace and class name throw ArgumentException.
        /// </summary>
        internal static CodeCompileUnit GenerateCompileUnit(TextReader resource, ResourceFileInfo resourceFileInfo, 
            CodeDomProvider provider, GeneratorOptions options = null)
        {
            if (options == null)
                options = new GeneratorOptions();

            // Check options input
            var maxAreaDepth = options.MaxAreaDepth;
            if (maxAreaDepth < 0 && maxAreaDepth != null)
                throw new ArgumentOutOfRangeException(Resources.MaxAreaDepthMustBeGreaterOrEqualToZero());

            // Get and validate the namespace and class name of the resources and keys classes
            var targetNamespace = options.TargetResourcesNamespace ?? (string.IsNullOrEmpty(resourceFileInfo.ResourcesNamespace)
                ? "Strings"
                : resourceFileInfo.ResourcesNamespace + '.' + "Strings");

            var targetClassName = options.TargetResourcesClassName ?? resourceFileInfo.ResourcesClassName;

            var targetKeysNamespace = options.TargetResourceKeysNamespace ?? targetNamespace;
            // Worked example with ResourcesNamespace "MyApp", ResourcesClassName "Resources" and
            // no overrides: resources go to "MyApp.Strings" as "Resources", and keys go to
            // "MyApp.Strings" as "ResourcesKeys". An empty ResourcesNamespace gives plain
            // "Strings".
            var targetKeysClassName = options.TargetResourceKeysClassName ?? targetClassName + "Keys";

            // The two target entries are lambdas over the captured locals, so each call reads the
            // local's current value. Once targetNamespace and targetClassName are reassigned
            // below, later evaluations see the expanded values.
            var templateVariables = new TemplateVariables
            {
                DefaultResourcesNamespaceTemplate = resourceFileInfo.ResourcesNamespace,
                DefaultResourcesClassNameTemplate = resourceFileInfo.ResourcesClassName,
                TargetResourcesNamespaceTemplate = () => targetNamespace,
                TargetResourcesClassNameTemplate = () => targetClassName,
            };

            // Order matters: the resources names are expanded first and the keys names after. A
            // keys override such as "#TargetResourcesNamespace#.Keys" therefore expands using the
            // final resources namespace, not the raw template.
            targetNamespace = EvaluateVariables(targetNamespace, templateVariables);
            targetClassName = EvaluateVariables(targetClassName, templateVariables);
            targetKeysNamespace = EvaluateVariables(targetKeysNamespace, templateVariables);
            targetKeysClassName = EvaluateVariables(targetKeysClassName, templateVariables);

            // This check runs even when only one of the two classes is generated. For example,
            // setting TargetResourceKeysClassName to "#TargetResourcesClassName#" while leaving
            // the namespaces at their defaults throws here.
            if (targetNamespace == targetKeysNamespace && targetClassName == targetKeysClassName)
                throw new ArgumentException(Resources.ResourceNamespaceAndClassNameShouldNotEqualKeysNamespaceAndClassName());

            var code = new CodeCompileUnit();

            // Create a global namespace import for our own namespace, allowing us to use the non-fully qualified class name in SR
            var codeNamespace = new CodeNamespace();

            codeNamespace.Imports.Add(new CodeNamespaceImport(typeof(StringFormatWithExtension).Namespace));

            code.Namespaces.Add(codeNamespace);

            // Fill the area and its children in
            var resourceFile = new ResourceFile(targetClassName, provider, options);
            // Build consumes the reader and returns the root area. Its Values and NestedAreas
            // drive both the resources generator and the keys generator below, so one parse serves
            // both.
            var resourceArea = resourceFile.Build(resource);
            
            // Generate the resources
            if (options.GenerateResources)
            {
                // Add the area itself to the namespace, and recurse into it to add all of its nested classes / methods
                var areaNamespace = new CodeNamespace(targetNamespace);
                // Each generated class gets its own CodeNamespace. The resources namespace is
                // added before the keys namespace, so it appears first in the unit.
                code.Namespaces.Add(areaNamespace);

                // ResourceClassFullName names the class whose ResourceManager property and static
                // key properties the generated methods call.
                areaNamespace.Types.Add(GetAreaClass(resourceArea, resourceFileInfo.ResourceClassFullName, options.ResourcesAccessibilityLevel));
            }

            // Generate the resource keys
            if (options.GenerateResourceKeys)
            {
                var resourceKeysNamespace = new CodeNamespace(targetKeysNamespace);
                code.Namespaces.Add(resourceKeysNamespace);

                resourceKeysNamespace.Types.Add(GetKeysClass(resourceArea,
                    targetKeysClassName, options.ResourceKeysAccessibilityLevel));
            }

            return code;
        }

        /// <summary>
        /// Performs plain text replacement of the four GeneratorOptions placeholders, in a fixed
        /// order. The two target placeholders invoke their lambdas now and receive whatever the
        /// captured locals hold at this moment. A template with no placeholders comes back
        /// unchanged.
        /// </summary>
        private static string EvaluateVariables(string template, TemplateVariables variables)
        {
            return template.Replace(GeneratorOptions.DefaultResourcesNamespaceTemplate, variables.DefaultResourcesNamespaceTemplate)
                           .Replace(GeneratorOptions.DefaultResourcesClassNameTemplate, variables.DefaultResourcesClassNameTemplate)
                           .Replace(GeneratorOptions.TargetResourcesNamespaceTemplate, variables.TargetResourcesNamespaceTemplate())
                           .Replace(GeneratorOptions.TargetResourcesClassNameTemplate, variables.TargetResourcesClassNameTemplate());
        }
        
        /// <summary>
        /// Recursive. The root class takes targetClassName, while nested areas pass null and fall
        /// back to the area's identifier name. Each value becomes a public const string whose value
        /// is the area prefix followed by the value name, with the value text in its summary
        /// comment.
        /// </summary>
        private static CodeTypeDeclaration GetKeysClass(ResourceArea area, string targetClassName, AccessibilityLevel accessibilityLevel)
        {
            // Create the main class that represents the key strings.
            var keysClass = new CodeTypeDeclaration(targetClassName ?? area.ValidIdentifierName)
            {
                IsClass = true,
                TypeAttributes = GetTypeAttribute(accessibilityLevel)
            };

            keysClass.Comments.AddSummaryComments(Strings.GeneratorResources.ResourcesKeysClassComments());
            AddDefaultAttributes(keysClass);

            foreach (var value in area.Values)
            {
                var name = area.Prefix + value.Name;
                var keyField = new CodeMemberField
                {
                    Name = value.ValidIdentifierName,
                    Attributes = MemberAttributes.Const | MemberAttributes.Public,
                    Type = new CodeTypeReference(typeof (string)),
                    InitExpression = new CodePrimitiveExpression(name)
                };

                keyField.Comments.AddSummaryComments(Strings.GeneratorResources.ResourcesKeysMemberComments(value.Value));

                keysClass.Members.Add(keyField);
            }

            // Nested areas become nested classes inside the keys class. This mirrors the area
            // tree, so a key is reached through the same class path as its accessor.
            foreach (var nestedArea in area.NestedAreas)
                keysClass.Members.Add(GetKeysClass(nestedArea, null, accessibilityLevel));

            return keysClass;
        }

        /// <summary>
        /// Only Internal maps to the nested family-and-assembly flag. Every other accessibility
        /// level yields Public.
        /// </summary>
        private static TypeAttributes GetTypeAttribute(AccessibilityLevel accessibilityLevel)
        {
            return accessibilityLevel == AccessibilityLevel.Internal ?
                TypeAttributes.NestedFamANDAssem :
                TypeAttributes.Public;
        }

        private static void AddDefaultAttributes(CodeTypeDeclaration codeClass)
        {
            // GeneratedCode receives this generator assembly's name and its three-part version
            // (major.minor.build). DebuggerNonUserCode is added without arguments.
            var assemblyName = typeof(SmartStringResourcesGenerator).Assembly.GetName();
            codeClass.CustomAttributes.AddAttribute(typeof(GeneratedCodeAttribute), assemblyName.Name, assemblyName.Version.ToString(3));
            codeClass.CustomAttributes.AddAttribute(typeof(System.Diagnostics.DebuggerNonUserCodeAttribute));
        }
        
        /// <summary>
        /// Mirrors GetKeysClass, except that every class, root or nested, is named from its area.
        /// Each value becomes an accessor method that reads through the class named
        /// resourceClassName, which is passed unchanged down the recursion.
        /// </summary>
        private static CodeTypeDeclaration GetAreaClass(ResourceArea area, string resourceClassName, AccessibilityLevel accessibilityLevel)
        {
            // Create the main class that represents the resources.
            var resourcesClass = new CodeTypeDeclaration(area.ValidIdentifierName)
            {
                IsClass = true,
                TypeAttributes = GetTypeAttribute(accessibilityLevel)
            };

            resourcesClass.Comments.AddSummaryComments(Strings.GeneratorResources.ResourcesClassComments());
            AddDefaultAttributes(resourcesClass);

            // Class expression being used by this class, is the main Resources class
            var resourceClass = new CodeTypeReferenceExpression(resourceClassName)
            {
                Type = { Options = CodeTypeReferenceOptions.GlobalReference }
            };

            // Generate each resource as a method
            foreach (var value in area.Values)
            {
                resourcesClass.Members.Add(GetResourceMethod(value, resourceClass));
            }

            // Generate each nested area as a nested class
            foreach (var nestedArea in area.NestedAreas)
                resourcesClass.Members.Add(GetAreaClass(nestedArea, resourceClassName, accessibilityLevel));

            return resourcesClass;
        }

        /// <summary>
        /// The emitted body reads: if resourceCulture is null, return the static property,
        /// formatted if needed; otherwise return ResourceManager.GetString(key, resourceCulture),
        /// formatted the same way. The statement order matters, because the null check must return
        /// before the GetString call.
        /// </summary>
        private static CodeMemberMethod GetResourceMethod(ResourceValue resourceValue, CodeTypeReferenceExpression resourceClass)
        {
            var method = CreateMethod(resourceValue);

            // Check if resource culture info specified, if not use the resource manager such that
            // all the matching translations are tried
            method.Statements.Add(GetCultureInfoCheckBlock(GetNoCultureBlock(resourceClass, resourceValue)));

            // Otherwise return the string and format it with the other params
            method.Statements.Add(GetCultureInfoBlock(resourceClass, resourceValue));
            return method;
        }

        /// <summary>
        /// The signature has one object parameter per format name, in FormatNames order, followed
        /// by resourceCulture marked Optional. resourceCulture must stay last, because an optional
        /// parameter cannot precede required ones.
        /// </summary>
        private static CodeMemberMethod CreateMethod(ResourceValue resourceValue)
        {
            var method = new CodeMemberMethod
            {
                Name = resourceValue.ValidIdentifierName,
                Attributes = MemberAttributes.Static | MemberAttributes.Public,
                ReturnType = new CodeTypeReference(typeof(string))
            };

            method.Comments.AddSummaryComments(Strings.GeneratorResources.ResourcesMemberComments(resourceValue.Value));
            method.Parameters.AddRange(GetMethodParameters(resourceValue).ToArray());

            // Add the culture info param as an optional parameter
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(CultureInfo), "resourceCulture")
            {
                CustomAttributes = new CodeAttributeDeclarationCollection(new[]
                {
                    new CodeAttributeDeclaration(new CodeTypeReference(typeof(OptionalAttribute)))
                })
            });

            return method;
        }

        private static IEnumerable<CodeParameterDeclarationExpression> GetMethodParameters(ResourceValue resourceValue)
        {
            // Each parameter is typed object and named with the identifier form of its format
            // name. Format arguments of any type are therefore accepted.
            return resourceValue.FormatNames
                .Select(parameter => new CodeParameterDeclarationExpression(typeof(object), parameter.ValidIdentifierName));
        }

        private static CodeStatement GetCultureInfoBlock(CodeTypeReferenceExpression resourceClass, ResourceValue resourceValue)
        {
            // Calls GetString on the resource class's ResourceManager, passing the raw ResourceKey
            // as a string literal together with the caller's culture.
            var resourceAccessExpression = new CodePropertyReferenceExpression(resourceClass, "ResourceManager");

            // Use resource manager to check the assembly that contains instances of the resource
            var resourceCulture = new CodeVariableReferenceExpression("resourceCulture");
            var invokeGet = new CodeMethodInvokeExpression(resourceAccessExpression, "GetString", 
                new CodePrimitiveExpression(resourceValue.ResourceKey), resourceCulture);

            var statement = new CodeMethodReturnStatement();
            statement.Expression = resourceValue.HasFormat 
                ? GetFormatWithInvokeExpression(resourceValue, invokeGet) 
                : invokeGet; // Simply return the string if no format specified

            return statement;
        }

        private static CodeStatement GetCultureInfoCheckBlock(CodeExpression noCultureBlock)
        {
            // Builds the condition object.ReferenceEquals(resourceCulture, null). A
            // CodePrimitiveExpression with no value emits the null literal.
            var referenceCheck = new CodeMethodInvokeExpression(
                new CodeTypeReferenceExpression(typeof (object)), nameof(object.ReferenceEquals),
                new CodeVariableReferenceExpression("resourceCulture"), new CodePrimitiveExpression());

            return new CodeConditionStatement(referenceCheck, new CodeMethodReturnStatement(noCultureBlock));
        }

        private static CodeExpression GetNoCultureBlock(CodeTypeReferenceExpression resourceClass, ResourceValue resourceValue)
        {
            // The no-culture path reads the static property named by ValidIdentifierResourceKey
            // instead of calling GetString.
            var resourceAccessExpression = new CodePropertyReferenceExpression(resourceClass, resourceValue.ValidIdentifierResourceKey);
            return resourceValue.HasFormat
                ? GetFormatWithInvokeExpression(resourceValue, resourceAccessExpression)
                : (CodeExpression)resourceAccessExpression; // Simply return the string if no format specified
        }

        private static CodeExpression GetFormatWithInvokeExpression(ResourceValue resourceValue,
            CodeExpression resourceAccessExpression)
        {
            // Creates one Tuple.Create(name, argument) per format name. The tuple key is the raw
            // Name, and the value is the method parameter under its identifier form, so the key
            // keeps the original placeholder text even when the parameter name had to be
            // rewritten.
            IEnumerable<CodeMethodInvokeExpression> formatTuples = resourceValue.FormatNames
                .Select(parameter => new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Tuple)), "Create", new CodePrimitiveExpression(parameter.Name),
                        new CodeVariableReferenceExpression(parameter.ValidIdentifierName)));

            // The resource string comes first, followed by the tuples in FormatNames order. For
            // example, a value with the single format name "count" yields FormatWith(<string>,
            // Tuple.Create("count", count)).
            var arguments = new[] { resourceAccessExpression }.Concat(formatTuples);

            // The expression tree supplies the method name through Reflection.GetMemberName, tying
            // the name to the actual method instead of a string literal.
            Expression<Func<string>> expression = () => StringFormatWithExtension.FormatWith(null, new Tuple<string, object>[0]);
            return new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(StringFormatWithExtension)), Reflection.GetMemberName(expression), arguments.ToArray());
        }
    }
}
