/*
 * Loads the built plugin as the host does, through a MEF catalog of Plgn_XML_Object.dll in the
 * test output folder, and checks its name and its exported activities. The second test builds the
 * plugin directly, runs InitTest into a fresh temporary folder, and validates the resource files
 * there.
 */
using System;
using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using XHE.Plugin;
using Xunit;

namespace Plgn_XML_Object.Tests
{
    /// <summary>
    /// The plugin as the host loads it: by its MEF exports, with its test content.
    /// </summary>
    public sealed class HostTests
    {
        [Fact]
        public void the_plugin_assembly_exports_the_plugin_and_its_eleven_activities()
        {
            using var container = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory, "Plgn_XML_Object.dll"));

            // GetExportedValue needs exactly one PluginBase export in the catalog.
            Assert.Equal("Plgn_XML", container.GetExportedValue<PluginBase>().GetFullName("en"));
            var names = container.GetExportedValues<Activity>().Select(x => x.DisplayName).ToArray();
            // The activities are counted by their display names, each of which must start with
            // "XML:".
            Assert.Equal(11, names.Length);
            Assert.Contains("XML:Format from file", names);
            Assert.All(names, x => Assert.StartsWith("XML:", x));
        }

        [Fact]
        public async Task init_test_lays_out_the_test_content_that_validate_from_file_runs_on()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // The connector's folder is the script folder, so the relative Resources/... paths
                // below resolve inside the temporary folder.
                var plugin = new global::Plgn_XML_Object.Plgn_XML_Object { Connector = new Connector(folder) };
                // InitTest answers with empty text. It must run first, because validate_from_file
                // reads the files it lays out.
                Assert.Equal("", await plugin.RunCommand("InitTest", new NameValueCollection()));

                var args = new NameValueCollection { ["xmlPath"] = "Resources/textxml.xml", ["xsdScheme"] = "Resources/xsdtest.xsd" };
                Assert.Equal("True", await plugin.RunCommand("validate_from_file", args));
                args["xmlPath"] = "Resources/nonvalidxml.xml";
                Assert.Equal("False", await plugin.RunCommand("validate_from_file", args));
            }
            finally
            {
                // The folder is deleted recursively even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
