/*
 * Typed accessors for the generator's own comment texts, in the same shape that
 * CompileUnitGenerator emits. With no culture, each method returns the static property of
 * SmartStringResources.GeneratorResources; otherwise it asks that class's ResourceManager for the
 * key in the given culture. The two parameterised texts go through FormatWith with the argument
 * under the name "resourceValue". GeneratorResourcesKeys holds the key strings as constants.
 */
namespace SmartStringResources.Strings
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Provides strongly-typed access to the structure of the generator's string resources.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("SmartStringResources", "1.1.0")]
    internal class GeneratorResources
    {
        /// <summary>
        /// The global:: qualifier is required, because inside this namespace the bare name
        /// GeneratorResources binds to this class rather than to the class holding the resources.
        /// </summary>
        public static string ResourcesClassComments([Optional] CultureInfo resourceCulture)
        {
            if (object.ReferenceEquals(resourceCulture, null))
                return global::SmartStringResources.GeneratorResources.ResourcesClassComments;
            return global::SmartStringResources.GeneratorResources.ResourceManager.GetString("ResourcesClassComments", resourceCulture);
        }

        public static string ResourcesKeysClassComments([Optional] CultureInfo resourceCulture)
        {
            if (object.ReferenceEquals(resourceCulture, null))
                return global::SmartStringResources.GeneratorResources.ResourcesKeysClassComments;
            return global::SmartStringResources.GeneratorResources.ResourceManager.GetString("ResourcesKeysClassComments", resourceCulture);
        }

        /// <summary>
        /// Both branches format identically and differ only in where the template comes from. For
        /// example, a value "Hello" is passed as the tuple ("resourceValue", "Hello").
        /// </summary>
        public static string ResourcesKeysMemberComments(object resourceValue, [Optional] CultureInfo resourceCulture)
        {
            if (object.ReferenceEquals(resourceCulture, null))
                return StringFormatWithExtension.FormatWith(global::SmartStringResources.GeneratorResources.ResourcesKeysMemberComments,
                    Tuple.Create<string, object>("resourceValue", resourceValue));
            return StringFormatWithExtension.FormatWith(global::SmartStringResources.GeneratorResources.ResourceManager.GetString("ResourcesKeysMemberComments", resourceCulture),
                Tuple.Create<string, object>("resourceValue", resourceValue));
        }

        /// <summary>
        /// CreateMethod uses this text for each generated accessor's summary, and
        /// ResourcesKeysMemberComments serves the key constants in the same way.
        /// </summary>
        public static string ResourcesMemberComments(object resourceValue, [Optional] CultureInfo resourceCulture)
        {
            if (object.ReferenceEquals(resourceCulture, null))
                return StringFormatWithExtension.FormatWith(global::SmartStringResources.GeneratorResources.ResourcesMemberComments,
                    Tuple.Create<string, object>("resourceValue", resourceValue));
            return StringFormatWithExtension.FormatWith(global::SmartStringResources.GeneratorResources.ResourceManager.GetString("ResourcesMemberComments", resourceCulture),
                Tuple.Create<string, object>("resourceValue", resourceValue));
        }
    }

    /// <summary>
    ///   Provides strongly-typed access to the names of the generator's string resources.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("SmartStringResources", "1.1.0")]
    internal class GeneratorResourcesKeys
    {
        /// <summary>
        /// Each constant equals its member name and matches the key string passed to GetString
        /// above.
        /// </summary>
        public const string ResourcesClassComments = "ResourcesClassComments";
        public const string ResourcesKeysClassComments = "ResourcesKeysClassComments";
        public const string ResourcesKeysMemberComments = "ResourcesKeysMemberComments";
        public const string ResourcesMemberComments = "ResourcesMemberComments";
    }
}
