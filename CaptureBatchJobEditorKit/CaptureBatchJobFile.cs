/*
 * Gives capture batch job files their branded extension and filename patterns, and starts each new
 * instance with an XML document holding only an empty CaptureBatchJob root.
 */
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;
using System.Xml;




namespace TELTATRO.CaptureBatchJobEditorKit
{
    public class CaptureBatchJobFile : XmlFile
    {
        public static string Extension
        {
            get { return Branding.GetExtension(@"cajob"); }
        }
        public static string ExtensionList
        {
            get { return Extension; }
        }
        public static string FilePatterns
        {
            // ExtensionList holds just the one branded extension, so the patterns come from that
            // single value.
            get { return Url.ExtensionListToPatternList(ExtensionList); }
        }

        public CaptureBatchJobFile()
        {
            XmlDocument document = new XmlDocument();
            // Setting InnerXml parses the literal, so the document's only element is the empty
            // root.
            document.InnerXml = @"<CaptureBatchJob/>";
            XmlDocument = document;
        }

        protected override void Cache()
        {
            base.Cache();
        }
        public override void Clear()
        {
            base.Clear();
        }
    }
}
