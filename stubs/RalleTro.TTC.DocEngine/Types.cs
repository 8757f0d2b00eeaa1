// Stand-in for the document engine host's API: the types that src/ uses beside the interfaces.
using System;
using System.Configuration;

namespace RalleTro.TTC.DocEngine
{
    public class AttachmentInfo
    {
        public string AttachmentIdentifier { get; set; }
        public string FileName { get; set; }
        public string Size { get; set; }
        public int Volume { get; set; }
    }

    public class TemplateException : Exception
    {
        public TemplateException(string message) : base(message) { }
        public TemplateException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Empty: nothing in src/ calls a member of it.
    /// </summary>
    public class XmlRepresentation
    {
    }

    public static class DocEngineConfiguration
    {
        private static readonly DocEngineSettings _settings = new DocEngineSettings();

        public static DocEngineSettings Settings
        {
            get { return _settings; }
        }
    }

    /// <summary>
    /// Reads the running program's config file (appSettings).
    /// </summary>
    public class DocEngineSettings
    {
        public string DefaultMetaInfoProviderFormsFolder
        {
            get { return ConfigurationManager.AppSettings["DefaultMetaInfoProviderFormsFolder"]; }
        }
    }
}
