using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Ionic.Zip;
using RalleTro.TTC.DocEngine;
using Jalmevo.TTC.DocEngine.Model;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Класс для работы с образом шаблона формы. Образ реализован как zip-архив, 
    /// содержащий *.xml-файлы и специальный файл описания метаданных — каталог (MetaInfoCatalog.xml).
    /// </summary>
    public class TemplateImage
    {
        /// <summary>
        /// Case-sensitive key into the extracted entries; the catalog must sit at the archive root
        /// under exactly this name.
        /// </summary>
        private const String _catalogFileName = "MetaInfoCatalog.xml";
        /// <summary>
        /// Список метаинформаций формы
        /// </summary>
        public Dictionary<string, string> ContentList { get; set; }

        /// <summary>
        /// Создать образ шаблона формы
        /// </summary>
        /// <param name="image">Тело файла образа формы</param>
        /// <returns>Образ шаблона формы</returns>
        public static TemplateImage Create(byte[] image)
        {
            // Construction is private so an image only exists after Load has validated it; any
            // failure throws instead of leaving a half-filled object.
            var templateImage = new TemplateImage();
            templateImage.Load(image);
            return templateImage;
        }

        #region Constructors

        /// <summary>
        /// Конструктор для создания нового образа формы
        /// </summary>
        private TemplateImage()
        {
        }

        #endregion Constructors

        #region Local image manipulations

        /// <summary>
        /// Загрузить данные в образ формы
        /// </summary>
        /// <param name="image">Тело файла образа формы</param>
        private void Load(byte[] image)
        {
            // извлечь содержимое архива
            var archiveFileList = ExtractArchiveToDictionary(image);

            // проверить наличие файла метаданных
            if (!archiveFileList.ContainsKey(_catalogFileName))
            {
                // A missing catalog fails before any other entry is examined.
                throw new TemplateException("Архив не содержит файл " + _catalogFileName);
            }

            // прочитать метаданные
            MetaInfoCatalog metaInfoCatalog;
            // Any deserialization failure, malformed XML included, becomes a TemplateException
            // with the cause kept inside.
            try
            {
                metaInfoCatalog = DeserializeMetaInfoCatalog(archiveFileList[_catalogFileName]);
            }
            catch (Exception ex)
            {
                throw new TemplateException("Ошибка при десериализации файла каталога", ex);
            }

            // создать карту метаинформации в виде {код, значение}, в котором
            //- код (MetaInfoName) - идентификатор метаинформации
            //- значение (Content) - valid-тело соответствующего файла метаданных
            ContentList = new Dictionary<string, string>();
            // Entries are processed in catalog order and the first missing or invalid file stops
            // the load; a catalog with no MetaInfo elements gives an empty template.
            foreach (var info in metaInfoCatalog.MetaInfo ?? new MetaInfo[0])
            {
                // проверяем наличие файла метаданных в архиве
                if (!archiveFileList.ContainsKey(info.FileName))
                {
                    // File names are looked up with their archive path, so a catalog entry must
                    // match it exactly, including folders and case.
                    throw new TemplateException("Архив не содержит файл " + info.FileName);
                }

                // проверяем валидность файла метаинформации
                // без пробелов в начале и конце текста
                var fileContent = archiveFileList[info.FileName].Trim();
                var file = new XmlDocument();
                try
                {
                    // The trimmed text must be well-formed XML; leading whitespace before the
                    // declaration would otherwise make LoadXml fail.
                    file.LoadXml(fileContent);
                }
                catch (XmlException exception)
                {
                    // Only XML errors are wrapped; a null FileName fails earlier with an argument
                    // exception.
                    throw new TemplateException("Архив содержит невалидный файл " + info.FileName, exception);
                }

                // Add throws on a duplicate MetaInfoName, so each name must be unique in the
                // catalog; the trimmed text is stored, not the original.
                ContentList.Add(info.MetaInfoName, fileContent);
            }
        }

        /// <summary>
        /// Получить список байтовых образов файлов в архиве
        /// </summary>
        /// <param name="image">Тело файла образа формы</param>
        /// <returns>Список байтовых образов файлов в архиве: {имяФайла, телоФайла}</returns>
        /// <remarks>Читает содержимое zip-архива</remarks>
        private Dictionary<string, string> ExtractArchiveToDictionary(byte[] image)
        {
            // Every entry is read as UTF-8 text; binary entries are decoded too and may be
            // garbled.
            var encoding = System.Text.Encoding.UTF8;
            var dictionary = new Dictionary<string, string>();
            using (var sourceImage = new MemoryStream(image))
            using (var zipFile = ZipFile.Read(sourceImage,
                   new ReadOptions {Encoding = System.Text.Encoding.GetEncoding(866)}))
            {
                foreach (var entry in zipFile)
                {
                    using (var file = new MemoryStream())
                    {
                        // Extract writes to the end of the stream, so the position is rewound
                        // before reading.
                        entry.Extract(file);
                        file.Position = 0;
                        using (var reader = new StreamReader(file, encoding))
                        {
                            var fileContent = reader.ReadToEnd();
                            // Add throws if two entries share a name; directory entries are added
                            // too, with empty content.
                            dictionary.Add(entry.FileName, fileContent);
                        }
                    }
                }
            }
            return dictionary;
        }

        private static MetaInfoCatalog DeserializeMetaInfoCatalog(string catalogAsXml)
        {
            var serializer = new XmlSerializer(typeof(MetaInfoCatalog));

            using (TextReader reader = new StringReader(catalogAsXml))
            {
                // The "as" cast gives null instead of throwing if the root is not a catalog, so a
                // null catalog reaches the caller.
                return serializer.Deserialize(reader) as MetaInfoCatalog;
            }
        }
        #endregion Local image manipulations
    }
}
