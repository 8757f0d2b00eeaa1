using System;
using RalleTro.TTC.DocEngine;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Provider for working with attachments.
    /// </summary>
    /// <remarks>This is a dummy implementation</remarks>
    public class AttachmentProvider : IAttachmentProvider
    {
        /// <summary>
        /// Gets metadata about attachment through attachment ID
        /// </summary>
        /// <param name="attachmentIdentifier">ID of attachment</param>
        /// <returns>Metadata</returns>
        public AttachmentInfo GetAttachmentInfo(String attachmentIdentifier)
        {
            // Always null, so callers get no metadata for any identifier, including unknown ones.
            return null;
        }

        /// <summary>
        /// Gets body of attachment by ID
        /// </summary>
        /// <param name="attachmentIdentifier">ID of attachment</param>
        public byte[] GetAttachmentBody(String attachmentIdentifier)
        {
            // Always null; no body is stored or retrievable here.
            return null;
        }

        /// <summary>
        /// Saves a new attachment, returns its metainfo and sets its ID
        /// </summary>
        /// <param name="attachmentName">Name of attachment</param>
        /// <param name="attachmentBody">body of attachment</param>
        /// <param name="attachementId">Client preset attachment Id</param>
        /// <returns>AttachmentInfo with AttachmentId set</returns>
        public AttachmentInfo SaveAttachment(string attachmentName, byte[] attachmentBody, string attachementId)
        {
            // Returns null instead of an info with an identifier set, so nothing is kept and
            // callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Deleted attachment
        /// </summary>
        /// <param name="attachmentIdentifier">AttachmentId field from AttachmentInfo which was received when saving all attachments</param>
        public void DeleteAttachment(String attachmentIdentifier)
        { /* NoOp */ }

        /// <summary>
        /// Check for attachment capabilities
        /// </summary>
        /// <param name="attachmentName">Name of attachment</param>
        /// <param name="attachmentBody">body of attachment</param>
        /// <param name="errorMessage">Error message if capabilities are not met</param>
        /// <returns>true if attachment has acceptable properties</returns>
        public bool CheckAttachment(string attachmentName, byte[] attachmentBody, out string errorMessage)
        {
            // Every attachment passes the check, so the error message is always null.
            errorMessage = null;
            return true;
        }

        public bool ReloadDocumentAfterChanged
        {
            // False: the document is never reloaded after an attachment change.
            get { return false; }
        }
    }
}
