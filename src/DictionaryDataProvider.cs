using System.Collections.Generic;
using System.Collections;
using RalleTro.TTC.DocEngine;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Пустой поставщик справочных данных
    /// </summary>
    public class DictionaryDataProvider: IDictionaryDataProvider
    {
        #region IDictionaryDataProvider Members

        /// <summary>
        /// Получить справочные данные
        /// </summary>
        public IDictionary<object, object> GetData(params object[] args)
        {
            // A new empty dictionary on every call, whatever the arguments; callers may modify it
            // without affecting later calls.
            return new Dictionary<object, object>();
        }

        #endregion
    }
}
