using Ionic.Zip;
using System;
using System.IO;
using System.Windows.Forms;
using Jalmevo.TTC.DocEngine.Model;
using System.Xml.Serialization;
using System.Collections.Generic;
using RalleTro.TTC.DocEngine;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Пример поставщика шаблонов бланков (по умолчанию)
    /// </summary>
    public class MetaInfoProvider : IMetaInfoProvider
    {
        /// <summary>
        /// Read once per instance; later changes to the setting do not affect an existing provider.
        /// </summary>
        private readonly string _formsFolder = DocEngineConfiguration.Settings.DefaultMetaInfoProviderFormsFolder;

        /// <summary>
        /// Папка с архивами шаблонов бланков
        /// </summary>
        public virtual string TemplateFolder
        {
            // Plain concatenation, so the configured folder must start with a path separator to
            // land inside the startup directory.
            get { return Application.StartupPath + _formsFolder; }
        }

        /// <summary>
        /// Получить бинарные данные по хендлу шаблона
        /// </summary>
        /// <param name="templateHandle">Имя файла шаблона</param>
        /// <returns>Бинарные данные шаблона</returns>
        /// <remarks>Поиск идет в папке построенной по шаблону <see cref="MetaInfoProvider.TemplateFolder"/></remarks>
        protected virtual byte[] GetTemplateFile(string templateHandle)
        {
            // Reads the whole archive on every call; nothing is cached, so each metadata request
            // reopens and unpacks it.
            return File.ReadAllBytes(GetTemplateFilePath(templateHandle));
        }

        /// <summary>
        /// Получить содержимое поля метаинформации заполнения документа
        /// </summary>
        /// <param name="templateHandle">Имя файла шаблона</param>
        /// <param name="metaInfoTypeHandle">Идентификатор метаинформации</param>
        /// <returns>Значение метаинформации</returns>
        public string GetDocumentMetaInfo(string templateHandle, string metaInfoTypeHandle)
        {
            var image = GetTemplateFile(templateHandle);
            // An unknown metadata identifier yields an empty string, not an error.
            return GetTemplateMetaInfo(image, metaInfoTypeHandle);
        }

        /// <summary>
        /// Получить хендлы всех доступных шаблонов
        /// </summary>
        public IList<string> GetAllTemplateHandles()
        {
            return new List<string>(Array.ConvertAll(GetTemplateFiles(), Path.GetFileName));
        }
        
        /// <summary>
        /// Получить полный список метаинформации из шаблона
        /// </summary>
        /// <param name="templateHandle">Имя файла шаблона</param>
        /// <returns>Список метаинформации</returns>
        public IList<string> GetTemplateMetaInfoTypeHandles(string templateHandle)
        {
            var image = GetTemplateFile(templateHandle);
            return GetTemplateMetaInfoTypes(image);
        }

        #region Registry for templates

        private string[] GetTemplateFiles()
        {
            // A missing forms folder is reported as a template error rather than a file system
            // exception.
            if(!Directory.Exists(TemplateFolder))
                throw new TemplateException(string.Format("Отсутствует каталог с формами '{0}'", TemplateFolder));
            return Directory.GetFiles(TemplateFolder);
        }

        private string GetTemplateFilePath(string templateHandle)
        {
            var files = GetTemplateFiles();
            // Case-insensitive; the file named exactly as the handle wins over a longer name such
            // as "xform.zip" for "form.zip", else the first file whose name ends with the handle.
            var templateFilePath = Array.Find(files, file => string.Equals(Path.GetFileName(file), templateHandle, StringComparison.CurrentCultureIgnoreCase))
                ?? Array.Find(files, file => file.EndsWith(templateHandle, true, System.Globalization.CultureInfo.CurrentCulture));
            // No match leaves the result null, reported as a missing template.
            if (string.IsNullOrEmpty(templateFilePath) || !File.Exists(templateFilePath))
                throw new TemplateException(string.Format("Не найден файл шаблона: {0}", templateHandle));
            return templateFilePath;
        }

        #endregion Registry for templates

        #region Local image manipulations

        private static string GetTemplateMetaInfo(byte[] image, string metaInfoTypeHandle)
        {
            // Each call unpacks and validates the whole archive again.
            var templateImage = TemplateImage.Create(image);
            string result;
            // Missing key gives an empty string rather than null.
            return templateImage.ContentList.TryGetValue(metaInfoTypeHandle, out result) ? result : string.Empty;
        }

        private static IList<string> GetTemplateMetaInfoTypes(byte[] image)
        {
            var templateImage = TemplateImage.Create(image);
            // A copy of the keys, so callers can change the list without touching the image.
            return new List<string>(templateImage.ContentList.Keys);
        }

        #endregion Local image manipulations
    }
}
