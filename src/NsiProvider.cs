using System;
using System.Data;
using RalleTro.TTC.DocEngine;


namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Поставщик данных справочников (по умолчанию)
    /// </summary>
    /// <remarks>Пустая реализация</remarks>
    public class NsiProvider : INsiProvider
    {

        /// <summary>
        /// Получить таблицу данных классификатора или справочника
        /// </summary>
        /// <param name="classifierSymbolicID">Идентификатор классификатора</param>
        /// <param name="filter">Фильтр (условие Where для SQL-запроса)</param>
        /// <returns>Данные классификатора в виде таблицы</returns>
        /// <remarks>Учитывает иерархическую структуру классификаторов</remarks>
        public DataTable GetNsiData(string classifierSymbolicID, string filter)
        {
            // An empty table with no columns, whatever the classifier or filter.
            return new DataTable();
        }

        /// <summary>
        /// Получить таблицу данных классификатора или справочника по ID классификатора
        /// </summary>
        /// <param name="classifierSymbolicID">ID необходимого классификатора</param>
        /// <returns>Данные справочника в виде таблицы</returns>
        public DataTable GetNsiData(string classifierSymbolicID)
        {
            // An empty table with no columns for any classifier.
            return new DataTable();
        }
        
        /// <summary>
        /// Получить значение из таблицы классификатора
        /// </summary>
        /// <param name="classifierSymbolicID">Идентификатор классификатора, из которого будет браться значение</param>
        /// <param name="valueColumnId">Идентификатор ячейки в которой ищется значение</param>
        /// <param name="resultColumnID">Идентификатор ячейки, <b>данные</b> из которой возвращаются как результат (т.к. каждый атрибут может иметь тип, то функция может вернуть любой тип</param>
        /// <param name="value">значение, которое будет искаться в таблице данных классификатора в ячейке <paramref name="valueColumnId"/></param>
        /// <returns>Значение из ячейки <paramref name="resultColumnID"/></returns>
        public string GetNsiDataValue(string classifierSymbolicID, string valueColumnId, string resultColumnID, string value)
        {
            // Empty string: no lookup is made, so every value is reported as absent.
            return string.Empty;
        }

        /// <summary>
        /// Получить кастомное нсишное значение
        /// </summary>
        /// <param name="requestId">ID значения</param>
        /// <param name="parameters">Параметры</param>
        /// <returns>значение</returns>
        public virtual string GetCustomDataValue(string requestId, params string[] parameters)
        {
            // Virtual so a derived provider can supply custom values; here every request yields an
            // empty string.
            return string.Empty;
        }
        /// <summary>
        /// Получить часть адреса с префиксом или без префикса.
        /// </summary>
        /// <param name="address">Адрес в DE-формате: 9/будки/Девятка</param>
        /// <param name="fieldName">Идентификатор поля.</param>
        /// <param name="getPrefix">Признак: получить префикс (true) или без префикса (false).</param>
        /// <returns>Полное или сокращённое название соответствующего поля.</returns>
        public string GetSpecifiedPartOfAddress(string address, string fieldName, bool getPrefix)
        {
            // Empty string for any address, field or prefix flag.
            return string.Empty;
        }
        /// <summary>
        /// Получить код адреса
        /// </summary>
        /// <param name="address">Адрес в DE-формате: {0}/{1}/{2}</param>
        /// <returns>Код адреса</returns>
        public string GetAddressCode(string address)
        {
            // Empty string: no address code is ever resolved.
            return string.Empty;
        }
        /// <summary>
        /// Построить на основе всех полей адрес в формате 'Приказа-170'
        /// </summary>
        /// <param name="index">индекс</param>
        /// <param name="region">Регион</param>
        /// <param name="district">Район</param>
        /// <param name="city">Город</param>
        /// <param name="town">Населенный пункт</param>
        /// <param name="street">Улица</param>
        /// <param name="house">Дом</param>
        /// <param name="corp">Корпус</param>
        /// <param name="flat">Квартира</param>
        /// <returns>Строка с адресом в формате 'Приказа-170'</returns>
        public string BuildAddressInNineCommasFormat(string index, string region, string district, string city, string town, string street, string house, string corp, string flat)
        {
            // Empty string whatever the parts, even when all are filled in.
            return string.Empty;
        }
        /// <summary>
        /// Построить неформализованное представление адреса в формате 'Приказа-170'
        /// </summary>
        /// <param name="address">Адрес для преобразования в формат 'Приказа-170'</param>
        /// <returns>Строка с адресом в формате 'Приказа-170'</returns>
        public string ConvertNineCommasAddressToUnformalText(string address)
        {
            // Empty string for any input.
            return string.Empty;
        }
        /// <summary>
        /// Проверить, является ли переменная адресом в формате 'Приказа-170'
        /// </summary>
        /// <param name="address">Адрес для проверки на соответствие формату 'Приказа-170'</param>
        public bool IsAddressInNineCommasFormat(string address)
        {
            // False for every input, so no address is recognised in this format and callers take
            // their non-formatted path.
            return false;
        }
        /// <summary>
        /// Получить данные из контекста.
        /// </summary>
        /// <param name="propertyName">Значения имени контекста</param>
        /// <param name="abonentId">Id контекста. Если null, то берется текущий контекст абонента</param>
        public string GetAbonentContextProperty(string propertyName, Guid? abonentId = null)
        {
            // A null abonent ID falls back to the current context by contract, but this
            // implementation returns an empty string either way.
            return string.Empty;
        }

        public XmlRepresentation GetRepresentationForAssociatedDocument(Guid currentDocumentId, string targetPackageTransaction)
        {
            // Null: there is never an associated document representation.
            return null;
        }

        public bool IsAssociatedDocumentExists(Guid currentDocumentId, string targetPackageTransaction)
        {
            // False, matching the null representation above.
            return false;
        }

        public string GetMainPackageDocumentNameByKnd(Guid currentDocumentId, string knd)
        {
            // Empty string for any document and KND.
            return string.Empty;
        }

        /// <summary>
        /// Получить DocflowId по FileName документа пакета (eg. ON_NSCHFAKTVYP)
        /// </summary>
        /// <param name="value">Имя файла</param>
        /// <param name="abonentId">Id абонента</param>
        /// <returns>DocflowId</returns>
        public string GetDocflowIdByMainPackageFileName(Guid abonentId, string value)
        {
            // Empty string for any abonent and file name.
            return string.Empty;
        }

        /// <summary>
        /// Получить видимый тип документа по его комбинации в RelatedDocument
        /// </summary>
        /// <param name="typeName">значение типа в секции Related document документ фйла обмена</param>
        /// <returns>Видимое значение типа</returns>
        public string GetDocumentTypeByName(string typeName)
        {
            // Empty string: no visible type is ever produced.
            return String.Empty;
        }

        /// <summary>
        /// Получить источник типов корневых документов пакета
        /// </summary>
        /// <param name="typeName">Тип корневого документа</param>
        /// <returns>Источник типов корневых документов пакета</returns>
        public string GetContainerTypeName(string typeName)
        {
            // Empty string for any root document type.
            return String.Empty;
        }
    }
}
