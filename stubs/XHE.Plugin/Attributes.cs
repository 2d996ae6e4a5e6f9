// Stand-in for the host program's plugin SDK: the attributes that mark and describe a plugin's parts.
using System;

namespace XHEPluginsCommon.Attributes
{
    public sealed class PluginAttribute : Attribute { }

    public sealed class WorkClassAttribute : Attribute { }

    public sealed class CodeGenerationAttribute : Attribute
    {
        public CodeGenerationAttribute(string category) => Category = category;

        public string Category { get; }
    }

    public sealed class FilePathAttribute : Attribute
    {
        public FilePathAttribute(bool canBeEmpty) => CanBeEmpty = canBeEmpty;

        public bool CanBeEmpty { get; }
    }

    /// <summary>
    /// The base of the localized attributes: a resource key and the type it belongs to.
    /// </summary>
    public abstract class LocalizedAttribute : Attribute
    {
        protected LocalizedAttribute(string resourceKey, Type type)
        {
            ResourceKey = resourceKey;
            Type = type;
        }

        public string ResourceKey { get; }

        public Type Type { get; }
    }

    public sealed class LocalizedPluginDisplayNameAttribute : LocalizedAttribute
    {
        public LocalizedPluginDisplayNameAttribute(string resourceKey, Type type) : base(resourceKey, type) { }
    }

    public sealed class LocalizedCategoryAttribute : LocalizedAttribute
    {
        public LocalizedCategoryAttribute(string resourceKey, Type type) : base(resourceKey, type) { }
    }

    public sealed class LocalizedDisplayNameAttribute : LocalizedAttribute
    {
        public LocalizedDisplayNameAttribute(string resourceKey, Type type) : base(resourceKey, type) { }
    }

    public sealed class LocalizedDescriptionAttribute : LocalizedAttribute
    {
        public LocalizedDescriptionAttribute(string resourceKey, Type type) : base(resourceKey, type) { }
    }
}
