// Stand-in for the host program's plugin SDK: path and value helpers that plugin commands call.
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using XHE.Plugin;
using XHEPluginsCommon.Attributes;

namespace XHE.Plugin.Tools
{
    public static class FileTools
    {
        /// <summary>
        /// A rooted path comes back as it is, a relative one joined to the script folder; an empty
        /// one comes back as it is only where the attribute allows it.
        /// </summary>
        public static Task<string> GetFullPathFromScriptFolder(string path, Connector connector, FilePathAttribute attribute)
        {
            if (string.IsNullOrEmpty(path))
                return attribute.CanBeEmpty ? Task.FromResult(path) : throw new ArgumentException("A file path is required.", nameof(path));

            return Task.FromResult(Path.IsPathRooted(path) ? path : Path.Combine(connector.ScriptFolder, path));
        }
    }
}

namespace XHEPluginsCommon
{
    public static class ConvertExtensions
    {
        public static T convert_from_string<T>(this string value) =>
            value == null ? default : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);

        public static string convert_to_string(this object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}

namespace XHEPluginsCommon.ForTests
{
    public sealed class TestContentItem
    {
        internal TestContentItem(string relativePath) => RelativePath = relativePath;

        public string RelativePath { get; }
    }

    public static class TestContentItemFactory
    {
        public static TestContentItem CreateManualItem(string relativePath) => new TestContentItem(relativePath);
    }
}
