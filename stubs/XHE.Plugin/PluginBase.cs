// Stand-in for the host program's plugin SDK: the base class that the host loads a plugin through.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Threading.Tasks;
using XHEPluginsCommon.ForTests;

namespace XHE.Plugin
{
    public abstract class PluginBase
    {
        private readonly TestContentItem[] _testContentItems;

        protected Connector _Connector;

        protected PluginBase(ResourceManager resourceManager, TestContentItem[] testContentItems)
        {
            _testContentItems = testContentItems;
        }

        /// <summary>
        /// The host hands the plugin its connector here before it runs a command.
        /// </summary>
        public Connector Connector { get => _Connector; set => _Connector = value; }

        public abstract ICollection<PluginCommandInfo> Commands { get; }

        public abstract string GetFullName(string language);

        public abstract int PluginContentFlags { get; }

        public abstract Task<string> RunCommand(string command, NameValueCollection args);

        /// <summary>
        /// Lays each test content item out in the script folder at its relative path, copied from
        /// beside the plugin's assembly.
        /// </summary>
        protected Task InitTest()
        {
            var pluginFolder = Path.GetDirectoryName(GetType().Assembly.Location);
            if (Path.GetFullPath(pluginFolder) == Path.GetFullPath(_Connector.ScriptFolder))
                return Task.CompletedTask;

            foreach (var item in _testContentItems)
            {
                var target = Path.Combine(_Connector.ScriptFolder, item.RelativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(pluginFolder, item.RelativePath), target, true);
            }
            return Task.CompletedTask;
        }
    }

    public sealed class PluginCommandInfo
    {
        public PluginCommandInfo(string name) => Name = name;

        public string Name { get; }
    }

    /// <summary>
    /// The host's link to the plugin: it tells the folder that the host's scripts run from.
    /// </summary>
    public sealed class Connector
    {
        public Connector(string scriptFolder) => ScriptFolder = scriptFolder;

        public string ScriptFolder { get; }
    }
}
