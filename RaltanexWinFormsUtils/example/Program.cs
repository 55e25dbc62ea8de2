using System;
using System.IO;
using System.Windows.Forms;
using Raltanex.WinFormsUtils.Controls;
using Raltanex.WinFormsUtils.Deployment;

namespace Example
{
    /// <summary>
    /// A list of dropped .txt files and an update check against a product information file.
    /// Usage: Example.exe [product information path or URL]
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var productInfo = Path.GetFullPath(args.Length > 0 ? args[0] : "stubs/ProductInfo.xml");
            var updater = new Updater(productInfo, "5a0c7c2e-3b4f-4d61-9a55-0f1e2d3c4b5a");

            var list = new AdvancedListBox { AcceptedFiles = ".txt", AcceptedFilesMaximum = 10, Dock = DockStyle.Fill };
            var check = new Button { Text = "Check for updates", Dock = DockStyle.Bottom };
            check.Click += (s, e) => updater.CheckForNewVersionWithGUIAsync(new Version(1, 0));

            var form = new Form { Text = "Drop .txt files here", Width = 400, Height = 300 };
            form.Controls.Add(list);
            form.Controls.Add(check);
            form.Shown += (s, e) => check.PerformClick();
            Application.Run(form);
        }
    }
}
