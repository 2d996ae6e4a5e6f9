// A short host example: it does the host program's part, loading the plugin beside it by MEF and
// running its commands and activities from the command line.
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using XHE.Plugin;

namespace PluginHost
{
    /// <summary>
    /// Runs the plugin from the command line: it loads the plugin through MEF, gives it a script
    /// folder, then lists its commands and activities, invokes one activity, or runs one command.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Returns 0 after printing the listing, the activity's result or the command's answer.
        /// Returns 1 after printing the innermost exception's message for any failure, including
        /// one thrown while the plugin loads.
        /// </summary>
        public static async Task<int> Main(string[] args)
        {
            try
            {
                // The catalog takes only the file named Plgn_XML_Object.dll in the executable's
                // own folder, so the plugin must be copied beside the host.
                using var container = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory, "Plgn_XML_Object.dll"));
                // GetExportedValue throws unless the catalog holds exactly one PluginBase export.
                var plugin = container.GetExportedValue<PluginBase>();
                // The plugin gets the current working directory, not the host's folder, as its
                // script folder.
                plugin.Connector = new Connector(Directory.GetCurrentDirectory());
                var activities = container.GetExportedValues<Activity>();

                // With no arguments the host only lists: the plugin's English full name, then one
                // command name and one activity display name per line.
                if (args.Length == 0)
                {
                    Console.WriteLine(plugin.GetFullName("en"));
                    foreach (var command in plugin.Commands)
                        Console.WriteLine(command.Name);
                    foreach (var activity in activities)
                        Console.WriteLine(activity.DisplayName);
                }
                else if (args[0] == "activity")
                {
                    // The second argument must equal an activity's type name exactly. A missing
                    // one gives null, which matches no type, so it ends in the same
                    // ArgumentException.
                    var activity = activities.FirstOrDefault(x => x.GetType().Name == args.ElementAtOrDefault(1))
                        ?? throw new ArgumentException($"No activity is named '{args.ElementAtOrDefault(1)}'.");
                    // The remaining arguments become inputs, e.g. "Xmlpath=a.xml" gives key
                    // Xmlpath with value a.xml; a repeated name makes ToDictionary throw.
                    var inputs = args.Skip(2).Select(split).ToDictionary(x => x.Key, x => (object)x.Value);
                    Console.WriteLine(WorkflowInvoker.Invoke(activity, inputs)["Result"]);
                }
                else
                {
                    // Any other first argument is taken as the command name.
                    // NameValueCollection.Add keeps every value of a repeated name, and reading
                    // that name joins them with commas.
                    var pairs = new NameValueCollection();
                    foreach (var pair in args.Skip(1).Select(split))
                        pairs.Add(pair.Key, pair.Value);
                    Console.WriteLine(await plugin.RunCommand(args[0], pairs));
                }
                return 0;
            }
            catch (Exception e)
            {
                // Only the innermost message is printed, so any wrapping exception's message is
                // dropped.
                while (e.InnerException != null)
                    e = e.InnerException;
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Splits name=value at its first '='.
        /// </summary>
        private static KeyValuePair<string, string> split(string pair)
        {
            // Only the first '=' splits, so "a=b=c" gives name a and value "b=c", and "a=" gives
            // an empty value. Text with no '=' throws, and Main reports it.
            var i = pair.IndexOf('=');
            if (i < 0)
                throw new ArgumentException($"'{pair}' is not name=value.");
            return new KeyValuePair<string, string>(pair[..i], pair[(i + 1)..]);
        }
    }
}
