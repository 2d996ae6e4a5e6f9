/*
 * Runs the plugin's XML jobs on one small document and schema, written into a fresh temporary
 * folder for each test. That folder is also the connector's script folder, so the relative names
 * a.xml and a.xsd resolve. Most jobs are checked through RunCommand via run and as a workflow
 * activity via invoke, each on inline text and on the file. xUnit creates the class anew for each
 * test and calls Dispose after it, which deletes the folder.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Plgn_XML_Object.Work;
using XHE.Plugin;
using XHEActivity.Plgn.XMLPlugin.FileCategory;
using XHEActivity.Plgn.XMLPlugin.TextCategory;
using XHEPluginsCommon;
using Xunit;

namespace Plgn_XML_Object.Tests
{
    /// <summary>
    /// Each job reached as the host reaches it: as a command through RunCommand and as its
    /// workflow activity, on XML text and on an XML file.
    /// </summary>
    public sealed class JobTests : IDisposable
    {
        /// <summary>
        /// Seven lines, one of them blank, with an attribute, a comment, nested elements and empty
        /// elements, so formatting, minifying and line counting each have something to change.
        /// </summary>
        private const string Xml = "<a>\n  <b x=\"1\">t</b>\n\n  <!-- c -->\n  <b><d/></b>\n  <c/>\n</a>";

        /// <summary>
        /// Accepts an element a holding any number of b elements (mixed content, an optional d, an
        /// int attribute x) followed by one c, so &lt;a&gt;&lt;c/&gt;&lt;b/&gt;&lt;/a&gt; breaks it
        /// by order alone.
        /// </summary>
        private const string Schema = @"<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:element name=""a""><xs:complexType><xs:sequence>
    <xs:element name=""b"" maxOccurs=""unbounded""><xs:complexType mixed=""true"">
      <xs:sequence><xs:element name=""d"" minOccurs=""0"" /></xs:sequence>
      <xs:attribute name=""x"" type=""xs:int"" />
    </xs:complexType></xs:element>
    <xs:element name=""c"" />
  </xs:sequence></xs:complexType></xs:element>
</xs:schema>";

        /// <summary>
        /// Field initializers run for each test instance, so each test gets its own folder.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
        private readonly global::Plgn_XML_Object.Plgn_XML_Object _plugin = new();

        public JobTests()
        {
            File.WriteAllText(Path.Combine(_folder, "a.xml"), Xml);
            File.WriteAllText(Path.Combine(_folder, "a.xsd"), Schema);
            _plugin.Connector = new Connector(_folder);
        }

        public void Dispose() => Directory.Delete(_folder, true);

        private Task<string> run(string command, params (string name, string value)[] args)
        {
            var collection = new NameValueCollection();
            foreach (var (name, value) in args)
                collection.Add(name, value);
            return _plugin.RunCommand(command, collection);
        }

        /// <summary>
        /// WorkflowInvoker throws for an input that names no argument, so the inputs are first cut
        /// down to the activity type's own properties. The result is made invariant text, so a bool
        /// true gives "True".
        /// </summary>
        private static string invoke(Type type, Dictionary<string, object> inputs) =>
            WorkflowInvoker.Invoke((Activity)Activator.CreateInstance(type),
                inputs.Where(x => type.GetProperty(x.Key) != null).ToDictionary(x => x.Key, x => x.Value))["Result"].convert_to_string();

        [Theory]
        [InlineData("format", typeof(Format), typeof(FormatFromFile),
            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<a>\r\n\t<b x=\"1\">t</b>\r\n\t<!-- c -->\r\n\t<b>\r\n\t\t<d />\r\n\t</b>\r\n\t<c />\r\n</a>")]
        [InlineData("extract_xPaths", typeof(ExtractXpaths), typeof(ExtractXpathsFromFile), "a|a/b|a/b/d|a/c")]
        [InlineData("get_by_xPath_single", typeof(GetByXpathSingle), typeof(GetByXpathSingleFromFile), "<b x=\"1\">t</b>")]
        [InlineData("minify", typeof(Minify), typeof(MinifyFromFile), "<a><b x=\"1\">t</b><b><d/></b><c/></a>")]
        [InlineData("validate", typeof(Validate), typeof(ValidateFromFile), "True")]
        public async Task each_job_gives_its_result_as_command_and_as_activity_on_text_and_on_file(string command, Type onText, Type onFile, string expected)
        {
            // '|' in the expected data stands for a line break, so "a|a/b" means a and a/b on
            // separate lines.
            expected = expected.Replace("|", Environment.NewLine);
            // Every job gets both xPath and xsdScheme, whether it reads them or not. The relative
            // a.xsd resolves against the connector's folder.
            var args = new[] { ("xPath", "/a/b"), ("xsdScheme", "a.xsd") };
            Assert.Equal(expected, await run(command, args.Append(("content", Xml)).ToArray()));
            Assert.Equal(expected, await run(command + "_from_file", args.Append(("xmlPath", "a.xml")).ToArray()));

            // Activity inputs use the property names Xpath, Xsdscheme, Content and Xmlpath, and
            // unlike the commands they are given absolute paths.
            var inputs = new Dictionary<string, object> { ["Xpath"] = "/a/b", ["Xsdscheme"] = Path.Combine(_folder, "a.xsd") };
            // new(inputs) copies the shared dictionary, so the Content key added here does not
            // reach the file run below.
            Assert.Equal(expected, invoke(onText, new(inputs) { ["Content"] = Xml }));
            Assert.Equal(expected, invoke(onFile, new(inputs) { ["Xmlpath"] = Path.Combine(_folder, "a.xml") }));
        }

        [Fact]
        public async Task get_lines_count_from_file_counts_the_lines_that_are_not_blank()
        {
            // The seven lines of Xml minus the one blank line give 6.
            Assert.Equal("6", await run("get_lines_count_from_file", ("xmlPath", "a.xml")));
            Assert.Equal("6", invoke(typeof(GetLinesCountFromFile), new() { ["Xmlpath"] = Path.Combine(_folder, "a.xml") }));
        }

        [Fact]
        public async Task a_path_given_as_null_or_missing_counts_as_no_file()
        {
            // Each of these path texts, and a file name that does not exist in the folder, makes
            // the command answer -1 instead of throwing.
            foreach (var path in new[] { "null", "null!", "NULL", "None", "missing.xml" })
                Assert.Equal("-1", await run("get_lines_count_from_file", ("xmlPath", path)));
        }

        [Fact]
        public async Task run_command_refuses_null_arguments_and_answers_an_unknown_command()
        {
            await Assert.ThrowsAsync<ArgumentNullException>(() => _plugin.RunCommand(null, new NameValueCollection()));
            await Assert.ThrowsAsync<ArgumentNullException>(() => _plugin.RunCommand("format", null));
            // Command names match case-sensitively, so Format is not format, and an unknown name
            // is answered with text, not an exception.
            Assert.Equal("command not found", await run("Format"));
        }

        [Fact]
        public async Task get_by_xPath_single_gives_empty_text_without_a_match_and_get_by_xPath_gives_every_match()
        {
            // /a/e matches nothing, which gives empty text rather than null or an exception.
            Assert.Equal("", await run("get_by_xPath_single", ("content", Xml), ("xPath", "/a/e")));

            var doc = new XmlDocument();
            doc.LoadXml(Xml);
            // The matches come in document order, and the empty d comes back as <d /> with a
            // space, not as the source spells it.
            Assert.Equal(new[] { "<b x=\"1\">t</b>", "<b><d /></b>" }, Plgn_XML.get_by_xPath(doc, "/a/b"));
        }

        [Fact]
        public async Task validate_gives_false_for_a_document_that_breaks_the_schema_and_throws_for_malformed_xml()
        {
            // Well-formed text that breaks the schema's order gives False, while text with a
            // missing end tag throws instead.
            Assert.Equal("False", await run("validate", ("content", "<a><c/><b/></a>"), ("xsdScheme", "a.xsd")));
            await Assert.ThrowsAnyAsync<Exception>(() => run("validate", ("content", "<a><c/>"), ("xsdScheme", "a.xsd")));
        }
    }
}
