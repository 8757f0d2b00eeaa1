using System;
using System.Collections.Generic;
using RalleTro.TTC.DocEngine;
using RalleTro.TTC.DocEngine.Certificate;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Поставщик информации о сертификате
    /// </summary>
    /// <remarks>Пустая реализация, класс-пустышка</remarks>
    public class CertificateProvider : ICertificateProvider
    {
        /// <summary>
        /// Получить владельца текущего сертификата
        /// </summary>
        /// <returns>ФИО владельца сертификата</returns>
        public string GetCurrentCertificateOwner()
        {
            // Empty string rather than null, so callers can concatenate or compare without null
            // checks.
            return string.Empty;
        }

        /// <summary>
        /// Получить ИНН владельца текущего сертификата
        /// </summary>
        /// <returns>ИНН владельца сертификата</returns>
        public string GetCurrentCertificateOwnerInn()
        {
            // Empty string, same as the owner name.
            return string.Empty;
        }
        /// <summary>
        /// Получить информацию о подписях
        /// </summary>
        /// <returns>Список подписей</returns>
        public IList<ISignInfo> GetSignInfo(string signatureBase64String)
        {
            // Signature parsing is not available here; any call throws, even for an empty or null
            // input.
            throw new NotSupportedException();
        }
        /// <summary>
        /// Получить должность владельца текущего сертификата
        /// </summary>
        /// <returns>Должность владельца сертификата</returns>
        public string GetCurrentCertificateOwnerPosition()
        {
            // Empty string, consistent with the other owner fields.
            return string.Empty;
        }
    }
}
