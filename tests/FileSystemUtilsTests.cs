/*
 * Tests FileSystemUtils in a new temporary folder that holds source.txt with the 3 bytes "new". It
 * checks folder sizes and how they are shown, copying with Yes/No and Yes/No/Cancel overwrite
 * questions, deleting, folder-name checks and the write-permission probe. Each question is
 * answered by passing a button or check box text of the question dialogs to Ui.Answer.
 */
using System;
using System.IO;
using Raltanex.Utils.Exceptions;
using Raltanex.WinFormsUtils;
using Xunit;

namespace Tests
{
    public class FileSystemUtilsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly string source, target;

        public FileSystemUtilsTests()
        {
            Directory.CreateDirectory(folder);
            source = Path.Combine(folder, "source.txt");
            target = Path.Combine(folder, "target.txt");
            File.WriteAllText(source, "new");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FolderSizeCountsSubfoldersAndNamesItsUnit()
        {
            // The folder holds only the 3-byte source file, so the size is shown in bytes; a
            // missing folder gives N/A instead of an exception.
            Assert.Equal("3 (Bytes)", FileSystemUtils.FolderSizeText(folder));
            Assert.Equal("N/A", FileSystemUtils.FolderSizeText(Path.Combine(folder, "none")));

            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllBytes(Path.Combine(folder, "sub", "big.bin"), new byte[1536]);
            // 1536 bytes in the subfolder plus the 3 bytes of the source give 1539, so subfolders
            // are counted; 1539 bytes show as 1 (KB), which keeps only the whole part.
            Assert.Equal(1539, FileSystemUtils.FolderSize(folder));
            Assert.Equal("1 (KB)", FileSystemUtils.FolderSizeText(folder));

            // 1.5 MB plus 3 bytes shows as 1 (MB), so the value is cut down and not rounded.
            File.WriteAllBytes(Path.Combine(folder, "sub", "big.bin"), new byte[FileSystemUtils.MEGABYTE * 3 / 2]);
            Assert.Equal("1 (MB)", FileSystemUtils.FolderSizeText(folder));
        }

        [Theory]
        [InlineData("Yes", "new")]
        [InlineData("No", "old")]
        public void CopyAsksBeforeOverwriting(string answer, string expected)
        {
            File.WriteAllText(target, "old");
            var unanswered = Ui.Answer(() => FileSystemUtils.CopyWithOverwriteYesNoQuestion(null, source, target), answer);

            Assert.Empty(unanswered);
            Assert.Equal(expected, File.ReadAllText(target));
        }

        [Fact]
        public void CopyToANewFileAsksNothing()
        {
            // When the target is missing the copy asks nothing, and the Yes/No/Cancel version
            // returns the earlier answer unchanged, 0 or 2.
            FileSystemUtils.CopyWithOverwriteYesNoQuestion(null, source, target);
            Assert.Equal("new", File.ReadAllText(target));

            File.Delete(target);
            Assert.Equal(0, FileSystemUtils.CopyWithOverwriteYesNoCancelQuestion(null, source, target, 0));
            Assert.Equal("new", File.ReadAllText(target));

            File.Delete(target);
            Assert.Equal(2, FileSystemUtils.CopyWithOverwriteYesNoCancelQuestion(null, source, target, 2));
            Assert.Equal("new", File.ReadAllText(target));
        }

        /// <summary>
        /// Return codes in these cases: 0 for a single Yes or No, 1 for Yes to all, 2 for No to all
        /// and -1 for Cancel; the check box is ticked before the button is pressed.
        /// </summary>
        [Theory]
        [InlineData(new[] { "Yes" }, 0, "new")]
        [InlineData(new[] { "Do it for all", "Yes" }, 1, "new")]
        [InlineData(new[] { "No" }, 0, "old")]
        [InlineData(new[] { "Do it for all", "No" }, 2, "old")]
        [InlineData(new[] { "Cancel" }, -1, "old")]
        public void CopyForAllReturnsTheAnswerToKeep(string[] answers, int expected, string content)
        {
            File.WriteAllText(target, "old");
            var result = 0;
            var unanswered = Ui.Answer(() => result = FileSystemUtils.CopyWithOverwriteYesNoCancelQuestion(null, source, target, 0), answers);

            Assert.Equal(expected, result);

            Assert.Empty(unanswered);
            Assert.Equal(content, File.ReadAllText(target));
        }

        [Theory]
        [InlineData(1, "new")]
        [InlineData(2, "old")]
        [InlineData(-1, "old")]
        public void CopyForAllKeepsAnEarlierAnswerWithoutAsking(int previous, string content)
        {
            // With a remembered answer other than 0 no question is shown: 1 copies, while 2 and -1
            // keep the old file, and the value comes back unchanged.
            File.WriteAllText(target, "old");

            Assert.Equal(previous, FileSystemUtils.CopyWithOverwriteYesNoCancelQuestion(null, source, target, previous));
            Assert.Equal(content, File.ReadAllText(target));
        }

        [Fact]
        public void DeleteFileTellsWhetherItDeleted()
        {
            Assert.True(FileSystemUtils.DeleteFile(source));
            Assert.False(File.Exists(source));
            // A second call on the file that is now missing returns false instead of throwing.
            Assert.False(FileSystemUtils.DeleteFile(source));
        }

        [Fact]
        public void FolderNameMustBeWellFormed()
        {
            // A path that does not exist yet is still valid, but a NUL character or an empty
            // string is not.
            Assert.True(FileSystemUtils.IsValidFolderName(Path.Combine(folder, "not yet")));
            Assert.False(FileSystemUtils.IsValidFolderName("a\0b"));
            Assert.False(FileSystemUtils.IsValidFolderName(""));
        }

        [Fact]
        public void WritePermissionCheckLeavesNoFileAndReportsDenial()
        {
            FileSystemUtils.CheckWritePermisions(folder);
            // Only source.txt is left afterwards, so the probe removes whatever it writes.
            Assert.Single(Directory.GetFiles(folder));

            // A folder where writing is denied (/sys) gives NoticeException, while a missing
            // folder gives an IOException.
            Assert.Throws<NoticeException>(() => FileSystemUtils.CheckWritePermisions("/sys"));
            Assert.ThrowsAny<IOException>(() => FileSystemUtils.CheckWritePermisions(Path.Combine(folder, "none")));
        }
    }
}
