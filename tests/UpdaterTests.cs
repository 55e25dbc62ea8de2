/*
 * Checks Updater against a product info file on disk: a newer version is offered in a dialog that
 * Ui.Answer answers with "No", an equal version or an unknown product code yields no update, and a
 * missing file raises an IO exception.
 */
using System;
using System.IO;
using Raltanex.WinFormsUtils.Deployment;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        const string StubCode = "5a0c7c2e-3b4f-4d61-9a55-0f1e2d3c4b5a";
        /// <summary>
        /// Resolved against the working directory, four folders up, so these tests depend on where
        /// the runner starts them.
        /// </summary>
        static readonly string Stub = Path.GetFullPath(Path.Combine("..", "..", "..", "..", "stubs", "ProductInfo.xml"));

        [Fact]
        public void NewerVersionIsOfferedWithAQuestion()
        {
            ProductInfo info = null;
            // The lambda sets info inside the call that Ui.Answer runs while its timer presses No.
            var unanswered = Ui.Answer(() => info = new Updater(Stub, StubCode).CheckForNewVersionWithGUI(new Version(1, 5)), "No");

            // Empty means the No step was taken, so the question dialog did open.
            Assert.Empty(unanswered);
            Assert.Equal(new Version(2, 0, 0, 0), info.CurrentVer);
            Assert.Equal("Example Product", info.ProductName);
        }

        [Fact]
        public void SameVersionOrAnotherProductIsNoUpdate()
        {
            Assert.False(new Updater(Stub, StubCode).TryUpdate(new Version(2, 0, 0, 0)));
            Assert.True(new Updater(Stub, StubCode).TryUpdate(new Version(1, 9, 9, 9)));
            // A fresh GUID matches no product in the file, so the check returns null.
            Assert.Null(new Updater(Stub, Guid.NewGuid().ToString()).CheckForNewVersionWithGUI(new Version(1, 0)));
        }

        [Fact]
        public void MissingProductInfoThrows()
        {
            var updater = new Updater(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), StubCode);
            Assert.ThrowsAny<IOException>(() => updater.CheckForNewVersion(new Version(1, 0)));
        }
    }
}
