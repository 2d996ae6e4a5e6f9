/*
 * Holds four independent switches for the XML minifier, plus two presets: aggressive turns every
 * switch on and noMinification turns every switch off.
 */
#nullable enable

namespace Plgn_XML_Object.Tools
{
    /// <summary>
    /// XML Minifier settings
    /// </summary>
    public sealed class xmlMinifierSettings
    {
        public bool removeEmptyLines { get; set; }
        public bool removeWhitespaceBetweenElements { get; set; }
        public bool closeEmptyTags { get; set; }
        public bool removeComments { get; set; }

        /// <summary>
        /// Each read of a preset builds a new instance, so a caller can change the returned object
        /// without affecting later reads.
        /// </summary>
        public static xmlMinifierSettings aggressive
        {
            get
            {
                var s = new xmlMinifierSettings();
                s.removeEmptyLines = true;
                s.removeWhitespaceBetweenElements = true;
                s.closeEmptyTags = true;
                s.removeComments = true;
                return s;
            }
        }

        public static xmlMinifierSettings noMinification
        {
            get
            {
                var s = new xmlMinifierSettings();
                s.removeEmptyLines = false;
                s.removeWhitespaceBetweenElements = false;
                s.closeEmptyTags = false;
                s.removeComments = false;
                return s;
            }
        }
    }
}
