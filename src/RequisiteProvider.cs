/*
 * Answers requisite lookups with fixed results, ignoring both the reference and the XML source
 * passed in.
 */
using RalleTro.TTC.DocEngine;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Поставщик реквизитов.
    /// </summary>
    /// <remarks>Данный класс возвращает пустые значения.</remarks>
    public class RequisiteProvider : IRequisiteProvider
    {
        #region IRequisiteProvider Members

        public string GetRequisite(string requisiteDataRef, XmlRepresentation source)
        {
            // Every requisite reads as an empty string, even when source is null, since source is
            // never read.
            return string.Empty;
        }

        public bool HasPath(string requisiteDataRef, XmlRepresentation source)
        {
            // No path is ever reported present.
            return false;
        }

        #endregion
    }
}
