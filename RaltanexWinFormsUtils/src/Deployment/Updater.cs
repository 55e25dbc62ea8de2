namespace Raltanex.WinFormsUtils.Deployment {
    using System;
    using System.ComponentModel;
    using Raltanex.WinFormsUtils.Deployment;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Raltanex.WinFormsUtils.Properties;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Checks for new software versions.
    /// </summary>
    public class Updater {
        public string ProductInfoURL { get; set; }
        public Guid UpgradeCode { get; set; }

        private BackgroundWorker bw = new BackgroundWorker();
        private ProductInfo lastProductInfo;

        /// <summary>
        /// The upgrade code must be a valid GUID string, or construction throws.
        /// </summary>
        public Updater(string productInfoUrl, string upgradeCode) {
            this.ProductInfoURL = productInfoUrl;
            this.UpgradeCode = new Guid(upgradeCode);
            this.bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            this.bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }

        public void CheckForNewVersionWithGUIAsync(Version versionToCheck) {
            // Cleared first so an earlier result is never shown if this check fails.
            this.lastProductInfo = null;
            // Throws if a previous check is still running, since one worker is reused.
            bw.RunWorkerAsync(versionToCheck);
        }

        void bw_DoWork(object sender, DoWorkEventArgs e) {
            try {
                // Any download, parse or version error is swallowed, leaving the result null so no
                // prompt appears.
                this.lastProductInfo = this.CheckForNewVersion(e.Argument as System.Version);
            } catch {
            }
        }

        /// <summary>
        /// Raised back on the calling thread, so the message box runs on the UI thread when started
        /// from a form.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (this.lastProductInfo != null) {
                if (MessageBoxUtils.QuestionYesNoFormat(Resources.T003, Resources.T004,
                    this.lastProductInfo.ProductName, this.lastProductInfo.CurrentVer) == DialogResult.Yes) {
                    OpenDownloadPage(this.lastProductInfo.DownloadPage);
                }
            }
        }

        private static void OpenDownloadPage(string downloadPage) {
            Uri uri;
            // Only absolute http or https links are opened; anything else in the downloaded file
            // is ignored.
            if (Uri.TryCreate(downloadPage, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
                Process.Start(uri.AbsoluteUri);
            }
        }


        /// <summary>
        /// Downloads product info.
        /// </summary>
        /// <returns>The downloaded product info.</returns>
        public ProductInfo DownloadProductDescription() {
            // Loads synchronously from the URL, so callers block until the file arrives or the
            // load throws.
            var doc = XDocument.Load(this.ProductInfoURL);
            using (var reader = doc.CreateReader()) {
                var serializer = new XmlSerializer(typeof(ProductInfo));
                return (ProductInfo)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// An update is required if the new version is larger than the specified version,
        /// and the upgrade code matches.
        /// </summary>
        /// <param name="versionToCheck">Version to check.</param>
        /// <returns>The new ProductInfo, or null if no update is required.</returns>
        public ProductInfo CheckForNewVersion(Version versionToCheck) {
            ProductInfo info = this.DownloadProductDescription();
            // Both must hold: a file for another product is ignored even with a higher version,
            // and an equal version is not newer.
            if (info.UpgradeCode == this.UpgradeCode && info.CurrentVer > versionToCheck) {
                return info;
            }
            return null;
        }

        public ProductInfo CheckForNewVersionWithGUI(Version versionToCheck) {
            // Unlike the async variant, failures here propagate to the caller.
            ProductInfo info = this.CheckForNewVersion(versionToCheck);
            if (info != null) {
                if (MessageBoxUtils.QuestionYesNoFormat(Resources.T003, Resources.T004,
                    info.ProductName, info.CurrentVer) == DialogResult.Yes) {
                    OpenDownloadPage(info.DownloadPage);
                }
            }
            return info;
        }

        /// <summary>
        /// Verifies if a new version of this software is available.
        /// </summary>
        /// <param name="appVersion">The version to check. Use Assembly.GetExecutingAssembly().GetName().Version</param>
        /// <returns>True if a new version is available.</returns>
        public bool TryUpdate(Version appVersion) {
            ProductInfo info = this.CheckForNewVersion(appVersion);
            if (info != null) {
                return true;
            }
            return false;
        }
    }
}
