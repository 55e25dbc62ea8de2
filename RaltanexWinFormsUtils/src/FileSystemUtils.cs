using Raltanex.WinFormsUtils.Dialogs;
using Raltanex.Utils.Exceptions;
using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace Raltanex.WinFormsUtils
{
    /// <summary>
    /// FIle system utilities.
    /// </summary>
    public class FileSystemUtils
    {
        /// <summary>
        /// Kilobyte size in B.
        /// </summary>
        public const long KILOBYTE = 1024;

        /// <summary>
        /// Mgabyte size in B.
        /// </summary>
        public const long MEGABYTE = 1048576;
        
        /// <summary>
        /// Gigabyte size in B.
        /// </summary>
        public const long GIGABYTE = 1073741824;


        /// <summary>
        /// Folder size.
        /// </summary>
        public static long FolderSize(string folder)
        {


            // Recurses into all subfolders; an inaccessible subfolder throws and aborts the whole
            // sum.
            var files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                                .Select(file => new { file, fileInfo = new FileInfo(file) });

            // Next we can continue querying:
            return files.Sum(c => c.fileInfo.Length);
        }

        /// <summary>
        /// Get folder size in KB, MB ,GB
        /// </summary>
        public static string FolderSizeText(string folder)
        {
            // Any failure, including a missing folder or access denied, is reported as "N/A"
            // rather than thrown.
            try
            {
                long size = FolderSize(folder);

                // Integer division truncates, e.g. 1,572,864 bytes gives "1 (MB)", not 1.5.
                if (size >= FileSystemUtils.KILOBYTE && size < FileSystemUtils.MEGABYTE)
                    return (size / FileSystemUtils.KILOBYTE).ToString() + " (KB)";

                if (size >= FileSystemUtils.MEGABYTE && size < FileSystemUtils.GIGABYTE)
                    return (size / FileSystemUtils.MEGABYTE).ToString() + " (MB)";

                if (size >= FileSystemUtils.GIGABYTE)
                    return (size / FileSystemUtils.GIGABYTE).ToString() + " (GB)";

                return size.ToString() + " (Bytes)";

            }
            catch
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Copy with yes-no question
        /// </summary>
        public static void CopyWithOverwriteYesNoQuestion(Form parrent, string sourceFile, string destinantionFile)
        {
            // question...overwrite ?
            if (File.Exists(destinantionFile))
            {
                YesNoDialog wnd = new YesNoDialog(String.Format("File '{0}' already exists.Overwrite?", destinantionFile));

                if (wnd.ShowDialog(parrent) == DialogResult.No)
                    return;

            }

            // do copy
            File.Copy(sourceFile, destinantionFile, true);
        }

        /// <summary>
        /// Copy file with yes-no-do for all question
        /// </summary>
        /// <returns>new result for do it ofr all ..1 yes ok ,2 no for all,-1 cancel for all</returns>
        public static int CopyWithOverwriteYesNoCancelQuestion(Form parrent, string sourceFile, string destinantionFile, int previousResult)
        {

            // previousResult 0 means ask each time; nonzero values come from an earlier "for all"
            // answer and skip the prompt.
            if (previousResult == 0 && File.Exists(destinantionFile))
            {
                YesNoDoItForAllDialog wnd = new YesNoDoItForAllDialog(String.Format("File '{0}' already exists.Overwrite?", destinantionFile));
                wnd.ShowDialog(parrent);

                if (wnd.DialogResult == DialogResult.Cancel)
                    return -1; // cancel

                else if (wnd.DialogResult == DialogResult.No)
                {
                    // A "No" answer skips the copy for this file only, unless DoItForAll is set.
                    if (wnd.DoItForAll)
                        return 2; // no to all

                    else
                        return 0; // no once
                }

                else if (wnd.DialogResult == DialogResult.Yes)
                {
                    if (wnd.DoItForAll)
                    {
                        // Copies here because returning 1 bypasses the copy at the end of the
                        // method.
                        File.Copy(sourceFile, destinantionFile, true);
                        return 1; // yes to all
                    }
                }
            }


            // A previous result of 2 skips the copy over an existing file, -1 skips every copy; both
            // are passed through unchanged.
            if ((previousResult == 2 && File.Exists(destinantionFile)) || previousResult == -1) // no for all ,cancel for all
                return previousResult;


            // do copy
            File.Copy(sourceFile, destinantionFile, true);

            // Reached both for a "Yes" without DoItForAll and when previousResult is 1; the result
            // is returned unchanged, so the next file is asked again or keeps overwriting.
            return previousResult; // yes ,no ,do it no again Ask !
        }

        /// <summary>
        /// Delete file without exception.
        /// </summary>
        public static bool DeleteFile(string fileName)
        {
            try
            {
                // Returns false both when the file does not exist and when deletion throws.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                    return true;
                }

            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Check valid folder name.
        /// </summary>
        public static bool IsValidFolderName(string folderName)
        {
            try
            {
                // Only checks that the path string is well formed; the folder need not exist.
                new DirectoryInfo(folderName);
                return true;
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            catch (System.IO.PathTooLongException)
            {
                return false;
            }
            catch (System.NotSupportedException)
            {
                return false;
            }

        }

        /// <summary>
        /// check Write access to folder.
        /// </summary>
        public static void CheckWritePermisions(string folder)
        {
            // A temporary file with a random numeric name is written to probe write access.
            string test = folder + "\\" + Guid.NewGuid().GetHashCode().ToString();
            bool fileCreated = false;


            try
            {
                // write access denied.
                File.WriteAllText(test, "");
                fileCreated = true;

            }
            catch (UnauthorizedAccessException e)
            {
                // Only access-denied failures are converted to NoticeException; other IO errors,
                // such as a missing folder, propagate unchanged.
                throw new NoticeException(String.Format("Access to the path '{0}' is denied.",folder),e);
            }
            catch (System.Security.SecurityException e)
            {
                throw new NoticeException(String.Format("Access to the path '{0}' is denied.",folder),e);
            }
            finally
            {
                // delete file
                if (fileCreated)
                {
                    try
                    {
                        File.Delete(test);
                    }
                    catch { }
                }
            }
        }

    }
}
