/*
 * Checks each xmlMinifierSettings flag on its own. Every case starts from noMinification, turns on
 * at most one flag by its property name through reflection, and minifies one sample holding a
 * declaration, a comment, a blank line, text with an entity, a single-quoted attribute and empty
 * elements in three spellings.
 */
using System.IO;
using System.Xml;
using Plgn_XML_Object.Tools;
using Xunit;

namespace Plgn_XML_Object.Tests
{
    public sealed class MinifierTests
    {
        private const string Xml = "<?xml version=\"1.0\"?>\n<r>\n  <!-- c -->\n\n  <a x='1'>t &amp; u\n\n v</a>\n  <b> </b><f></f><e/>\n</r>";

        [Theory]
        [InlineData(null, Xml)]
        [InlineData("removeComments", "<?xml version=\"1.0\"?>\n<r>\n  \n\n  <a x='1'>t &amp; u\n\n v</a>\n  <b> </b><f></f><e/>\n</r>")]
        [InlineData("removeWhitespaceBetweenElements", "<?xml version=\"1.0\"?><r><!-- c --><a x='1'>t &amp; u\n\n v</a><b></b><f></f><e/></r>")]
        [InlineData("removeEmptyLines", "<?xml version=\"1.0\"?>\n<r>\n  <!-- c -->\n  <a x='1'>t &amp; u\n v</a>\n  <b> </b><f></f><e/>\n</r>")]
        [InlineData("closeEmptyTags", "<?xml version=\"1.0\"?>\n<r>\n  <!-- c -->\n\n  <a x='1'>t &amp; u\n\n v</a>\n  <b> </b><f/><e/>\n</r>")]
        public void each_minifier_setting_does_its_own_part(string setting, string expected)
        {
            // With no flag set, the null case expects the sample back byte for byte, single quotes
            // and &amp; included.
            var settings = xmlMinifierSettings.noMinification;
            if (setting != null)
                typeof(xmlMinifierSettings).GetProperty(setting).SetValue(settings, true);

            using (var reader = XmlReader.Create(new StringReader(Xml)))
                Assert.Equal(expected, new xml_minifier(settings).minify(reader));
        }
    }
}
