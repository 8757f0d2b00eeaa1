/*
 * Drives both providers only through the host interfaces. Only the metainfo listing is inside the
 * try, so a TemplateException there ends the run with exit code 1 before any file is touched. The
 * attachment loop after it has no handler, so a failure while reading a file or calling the
 * provider propagates out of Main. Each saved attachment is then addressed only by the identifier
 * that SaveAttachment returned.
 */
using System;
using System.IO;
using RalleTro.TTC.DocEngine;

namespace Jalmevo.TTC.DocEngine.Example
{
    /// <summary>
    /// Plays the host's part: creates the providers and calls them through the host's interfaces.
    /// </summary>
    /// <remarks>
    /// Example.exe lists the templates in Forms/; Example.exe TEMPLATE [FILE ...] prints the
    /// template's metainfo, then saves, reads back and deletes each file as an attachment.
    /// </remarks>
    public static class Program
    {
        public static int Main(string[] args)
        {
            IMetaInfoProvider metaInfoProvider = new MetaInfoProvider();
            IAttachmentProvider attachmentProvider = new InMemoryAttachmentProvider();
            try
            {
                if (args.Length == 0)
                {
                    foreach (var templateHandle in metaInfoProvider.GetAllTemplateHandles())
                        Console.WriteLine(templateHandle);
                    return 0;
                }

                foreach (var metaInfoId in metaInfoProvider.GetTemplateMetaInfoTypeHandles(args[0]))
                    Console.WriteLine("{0}:{1}{2}", metaInfoId, Environment.NewLine, metaInfoProvider.GetDocumentMetaInfo(args[0], metaInfoId));
            }
            catch (TemplateException exception)
            {
                Console.Error.WriteLine(exception.Message);
                return 1;
            }

            // Starts at 1 because args[0] is the template handle, not a file.
            for (var i = 1; i < args.Length; i++)
            {
                // Only the file name part becomes the attachment name, so "in/a.txt" is saved as
                // "a.txt".
                var name = Path.GetFileName(args[i]);
                var body = File.ReadAllBytes(args[i]);
                string errorMessage;
                if (!attachmentProvider.CheckAttachment(name, body, out errorMessage))
                {
                    Console.WriteLine("{0}: {1}", name, errorMessage);
                    // A rejected file is reported with the provider's message and skipped, and the
                    // exit code stays 0.
                    continue;
                }
                var id = attachmentProvider.SaveAttachment(name, body, null).AttachmentIdentifier;
                var info = attachmentProvider.GetAttachmentInfo(id);
                Console.WriteLine("attachment {0}: {1}, size {2}, body {3} bytes", info.AttachmentIdentifier, info.FileName, info.Size, attachmentProvider.GetAttachmentBody(id).Length);
                attachmentProvider.DeleteAttachment(id);
                Console.WriteLine("deleted: {0}", attachmentProvider.GetAttachmentInfo(id) == null);
            }
            return 0;
        }
    }
}
