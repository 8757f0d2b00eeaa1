/*
 * Tests MetaInfoProvider against zip templates that each test writes into the provider's own
 * TemplateFolder. The constructor creates that folder, and Dispose deletes it with its contents.
 * xUnit builds a new instance for each test, so each test starts from a freshly created folder. A
 * template holds MetaInfoCatalog.xml, which maps metainfo names to entry files, together with
 * those entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.Zip;
using RalleTro.TTC.DocEngine;
using Xunit;

namespace Jalmevo.TTC.DocEngine.Tests
{
    public class MetaInfoProviderTests : IDisposable
    {
        private const string Catalog = "MetaInfoCatalog.xml";
        private readonly IMetaInfoProvider _provider;
        private readonly string _folder;

        public MetaInfoProviderTests()
        {
            var provider = new MetaInfoProvider();
            _provider = provider;
            // The EndsWith check runs before anything is created, so a failing constructor keeps
            // Dispose from ever deleting a folder other than the test one.
            _folder = provider.TemplateFolder;
            Assert.EndsWith("TestForms", _folder);
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        private void WriteTemplate(string name, Dictionary<string, string> entries)
        {
            using (var zip = new ZipFile())
            {
                // With usage Always, entry names such as Реквизиты.xml are stored in code page
                // 866, while entry contents are written as UTF-8.
                zip.AlternateEncoding = Encoding.GetEncoding(866);
                zip.AlternateEncodingUsage = ZipOption.Always;
                foreach (var entry in entries)
                    zip.AddEntry(entry.Key, entry.Value, Encoding.UTF8);
                zip.Save(Path.Combine(_folder, name));
            }
        }

        /// <summary>
        /// Expects name and file name in alternating pairs, so ("Main", "main.xml") yields one
        /// MetaInfo element.
        /// </summary>
        private static string CatalogOf(params string[] namesAndFiles)
        {
            var catalog = new StringBuilder("<MetaInfoCatalog>");
            for (var i = 0; i < namesAndFiles.Length; i += 2)
                catalog.AppendFormat("<MetaInfo><MetaInfoName>{0}</MetaInfoName><FileName>{1}</FileName></MetaInfo>", namesAndFiles[i], namesAndFiles[i + 1]);
            return catalog.Append("</MetaInfoCatalog>").ToString();
        }

        private void WriteValidTemplate(string name)
        {
            // The catalog lists Requisites before Main, which is the opposite of the entry order,
            // and both entries carry surrounding whitespace.
            WriteTemplate(name, new Dictionary<string, string>
            {
                { Catalog, CatalogOf("Requisites", "Реквизиты.xml", "Main", "main.xml") },
                { "main.xml", "\n  <main a=\"1\"/>  \n" },
                { "Реквизиты.xml", " <?xml version=\"1.0\"?><r>Иванов</r>\r\n" },
            });
        }

        [Fact]
        public void ReadsMetaInfoIdsInCatalogOrderAndTheirTrimmedXml()
        {
            WriteValidTemplate("form.zip");

            Assert.Equal(new[] { "Requisites", "Main" }, _provider.GetTemplateMetaInfoTypeHandles("form.zip"));
            // Surrounding whitespace, including "\r\n", must be trimmed while the XML declaration
            // is kept. A name that is absent from the catalog gives an empty string rather than an
            // exception.
            Assert.Equal("<main a=\"1\"/>", _provider.GetDocumentMetaInfo("form.zip", "Main"));
            Assert.Equal("<?xml version=\"1.0\"?><r>Иванов</r>", _provider.GetDocumentMetaInfo("form.zip", "Requisites"));
            Assert.Equal("", _provider.GetDocumentMetaInfo("form.zip", "Unknown"));
        }

        [Fact]
        public void ListsEveryTemplateInTheFormsFolder()
        {
            WriteValidTemplate("first.zip");
            WriteValidTemplate("second.zip");

            var handles = new List<string>(_provider.GetAllTemplateHandles());
            // Sorted because the listing order is not asserted, and the handles are bare file
            // names.
            handles.Sort();
            Assert.Equal(new[] { "first.zip", "second.zip" }, handles);
            Assert.Equal(2, _provider.GetTemplateMetaInfoTypeHandles(handles[1]).Count);
        }

        [Fact]
        public void ReportsTemplateErrors()
        {
            // Without the forms folder, the call must throw exactly TemplateException, not an IO
            // exception.
            Directory.Delete(_folder);
            Assert.Throws<TemplateException>(() => _provider.GetAllTemplateHandles());
            Assert.Throws<TemplateException>(() => _provider.GetDocumentMetaInfo("form.zip", "Main"));
            Directory.CreateDirectory(_folder);

            var ex = Assert.Throws<TemplateException>(() => _provider.GetTemplateMetaInfoTypeHandles("absent.zip"));
            Assert.Equal("Не найден файл шаблона: absent.zip", ex.Message);

            // The cases go in turn: no catalog, then a catalog that names a missing entry, then an
            // entry that is not well-formed XML. Each message names the file at fault.
            WriteTemplate("nocatalog.zip", new Dictionary<string, string> { { "main.xml", "<main/>" } });
            ex = Assert.Throws<TemplateException>(() => _provider.GetTemplateMetaInfoTypeHandles("nocatalog.zip"));
            Assert.Equal("Архив не содержит файл " + Catalog, ex.Message);

            WriteTemplate("nofile.zip", new Dictionary<string, string> { { Catalog, CatalogOf("Main", "main.xml") } });
            ex = Assert.Throws<TemplateException>(() => _provider.GetTemplateMetaInfoTypeHandles("nofile.zip"));
            Assert.Equal("Архив не содержит файл main.xml", ex.Message);

            WriteTemplate("invalid.zip", new Dictionary<string, string> { { Catalog, CatalogOf("Main", "main.xml") }, { "main.xml", "<main>" } });
            ex = Assert.Throws<TemplateException>(() => _provider.GetDocumentMetaInfo("invalid.zip", "Main"));
            Assert.Equal("Архив содержит невалидный файл main.xml", ex.Message);
        }
    }
}
