using System;
using System.Collections.Generic;
using RalleTro.TTC.DocEngine;
using System.Collections.Concurrent;

namespace Jalmevo.TTC.DocEngine
{
    /// <summary>
    /// Provider for working with attachments.
    /// </summary>
    public class InMemoryAttachmentProvider : IAttachmentProvider
    {
        /// <summary>
        /// Adds the attachment body to the metadata so one dictionary entry holds both.
        /// </summary>
        private class ExtendedAttachmentInfo : AttachmentInfo
        {
            public byte[] Image { get; set; }
        }

        /// <summary>
        /// A concurrent dictionary lets several threads save, read and delete at once; it is used
        /// through IDictionary, so each single call is atomic but check-then-act sequences are not.
        /// </summary>
        private readonly IDictionary<string, ExtendedAttachmentInfo> _attachmentInfos = new ConcurrentDictionary<string, ExtendedAttachmentInfo>();
        
        /// <summary>
        /// Gets metadata about attachment through attachment ID
        /// </summary>
        /// <param name="attachmentIdentifier">ID of attachment</param>
        /// <returns>Metadata</returns>
        public AttachmentInfo GetAttachmentInfo(String attachmentIdentifier)
        {
            ExtendedAttachmentInfo result;
            // A missing identifier leaves the result null, so an unknown ID returns null rather
            // than throwing; a null ID throws from the dictionary.
            _attachmentInfos.TryGetValue(attachmentIdentifier, out result);
            return result;
        }

        /// <summary>
        /// Gets body of attachment by ID
        /// </summary>
        /// <param name="attachmentIdentifier">ID of attachment</param>
        public byte[] GetAttachmentBody(String attachmentIdentifier)
        {
            ExtendedAttachmentInfo ret;
            _attachmentInfos.TryGetValue(attachmentIdentifier, out ret);
            // Null both for an unknown ID and for an attachment saved with a null body.
            return ret != null ? ret.Image : null;
            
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
            // A null or empty preset ID gets a fresh GUID in "N" form, 32 hex digits with no
            // dashes.
            if (string.IsNullOrEmpty(attachementId))
            {
                attachementId = Guid.NewGuid().ToString("N");
            }
            // Size is the byte count as text and Volume the same count as a number, e.g. a
            // 1024-byte body gives "1024" and 1024; a null body throws here before anything is
            // stored.
            var result = new ExtendedAttachmentInfo
                             {AttachmentIdentifier = attachementId, FileName = attachmentName, Image = attachmentBody, Size = attachmentBody.Length.ToString(), Volume = attachmentBody.Length};
            // Indexer assignment replaces any attachment already saved under the same ID instead
            // of failing on the duplicate.
            _attachmentInfos[attachementId] = result;
            return result;
        }

        /// <summary>
        /// Deleted attachment
        /// </summary>
        /// <param name="attachmentIdentifier">AttachmentId field from AttachmentInfo which was received when saving all attachments</param>
        public void DeleteAttachment(string attachmentIdentifier)
        {
            // Deleting an unknown ID does nothing.
            if (_attachmentInfos.ContainsKey(attachmentIdentifier))
                _attachmentInfos.Remove(attachmentIdentifier);
        }

        /// <summary>
        /// Every attachment is accepted.
        /// </summary>
        public bool CheckAttachment(string attachmentName, byte[] attachmentBody, out string errorMessage)
        {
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
