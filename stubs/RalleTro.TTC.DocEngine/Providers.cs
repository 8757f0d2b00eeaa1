// Stand-in for the document engine host's API: the provider interfaces that src/ implements.
using System;
using System.Collections.Generic;
using System.Data;
using RalleTro.TTC.DocEngine.Certificate;

namespace RalleTro.TTC.DocEngine
{
    public interface IMetaInfoProvider
    {
        string GetDocumentMetaInfo(string templateHandle, string metaInfoTypeHandle);
        IList<string> GetAllTemplateHandles();
        IList<string> GetTemplateMetaInfoTypeHandles(string templateHandle);
    }

    public interface IAttachmentProvider
    {
        AttachmentInfo GetAttachmentInfo(string attachmentIdentifier);
        byte[] GetAttachmentBody(string attachmentIdentifier);
        AttachmentInfo SaveAttachment(string attachmentName, byte[] attachmentBody, string attachementId);
        void DeleteAttachment(string attachmentIdentifier);
        bool CheckAttachment(string attachmentName, byte[] attachmentBody, out string errorMessage);
        bool ReloadDocumentAfterChanged { get; }
    }

    public interface ICertificateProvider
    {
        string GetCurrentCertificateOwner();
        string GetCurrentCertificateOwnerInn();
        IList<ISignInfo> GetSignInfo(string signatureBase64String);
        string GetCurrentCertificateOwnerPosition();
    }

    public interface IDictionaryDataProvider
    {
        IDictionary<object, object> GetData(params object[] args);
    }

    public interface IRequisiteProvider
    {
        string GetRequisite(string requisiteDataRef, XmlRepresentation source);
        bool HasPath(string requisiteDataRef, XmlRepresentation source);
    }

    public interface INsiProvider
    {
        DataTable GetNsiData(string classifierSymbolicID, string filter);
        DataTable GetNsiData(string classifierSymbolicID);
        string GetNsiDataValue(string classifierSymbolicID, string valueColumnId, string resultColumnID, string value);
        string GetCustomDataValue(string requestId, params string[] parameters);
        string GetSpecifiedPartOfAddress(string address, string fieldName, bool getPrefix);
        string GetAddressCode(string address);
        string BuildAddressInNineCommasFormat(string index, string region, string district, string city, string town, string street, string house, string corp, string flat);
        string ConvertNineCommasAddressToUnformalText(string address);
        bool IsAddressInNineCommasFormat(string address);
        string GetAbonentContextProperty(string propertyName, Guid? abonentId = null);
        XmlRepresentation GetRepresentationForAssociatedDocument(Guid currentDocumentId, string targetPackageTransaction);
        bool IsAssociatedDocumentExists(Guid currentDocumentId, string targetPackageTransaction);
        string GetMainPackageDocumentNameByKnd(Guid currentDocumentId, string knd);
        string GetDocflowIdByMainPackageFileName(Guid abonentId, string value);
        string GetDocumentTypeByName(string typeName);
        string GetContainerTypeName(string typeName);
    }
}
