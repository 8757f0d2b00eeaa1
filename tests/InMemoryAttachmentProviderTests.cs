/*
 * Takes one InMemoryAttachmentProvider through a check, a save under a generated identifier, a
 * save and an overwrite under a given identifier, and a delete. Each later step relies on the
 * state the earlier ones left, so the order of the steps matters.
 */
using RalleTro.TTC.DocEngine;
using Xunit;

namespace Jalmevo.TTC.DocEngine.Tests
{
    public class InMemoryAttachmentProviderTests
    {
        [Fact]
        public void KeepsReplacesAndDeletesAttachments()
        {
            IAttachmentProvider provider = new InMemoryAttachmentProvider();
            string error;
            Assert.True(provider.CheckAttachment("a.txt", new byte[3], out error));

            var generated = provider.SaveAttachment("b.txt", new byte[] { 7 }, null);
            // With a null identifier, the provider must produce 32 lowercase hex digits.
            Assert.Matches("^[0-9a-f]{32}$", generated.AttachmentIdentifier);
            Assert.Equal(new byte[] { 7 }, provider.GetAttachmentBody(generated.AttachmentIdentifier));

            provider.SaveAttachment("a.txt", new byte[1024], "id-1");
            var info = provider.GetAttachmentInfo("id-1");
            Assert.Equal("a.txt", info.FileName);
            Assert.Equal("1024", info.Size);
            Assert.Equal(1024, info.Volume);

            // Saving again under "id-1" must replace both the name and the body rather than fail.
            provider.SaveAttachment("c.txt", new byte[] { 1, 2 }, "id-1");
            Assert.Equal("c.txt", provider.GetAttachmentInfo("id-1").FileName);
            Assert.Equal(new byte[] { 1, 2 }, provider.GetAttachmentBody("id-1"));

            provider.DeleteAttachment("id-1");
            Assert.Null(provider.GetAttachmentInfo("id-1"));
            Assert.Null(provider.GetAttachmentBody("id-1"));
            Assert.NotNull(provider.GetAttachmentInfo(generated.AttachmentIdentifier));
        }
    }
}
