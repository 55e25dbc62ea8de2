/*
 * Data record deserialized from the product description XML; the updater compares its upgrade code
 * and version with the running program.
 */
namespace Raltanex.WinFormsUtils.Deployment {
    using System;
    using System.Xml.Serialization;

    public class ProductInfo {
        public string ProductName { get; set; }
        public Guid UpgradeCode { get; set; }
        public string CurrentVersion { get; set; }
        /// <summary>
        /// Parsed again on each read, so a missing or malformed CurrentVersion throws here.
        /// </summary>
        public Version CurrentVer { get { return (new Version(this.CurrentVersion)); } }
        public DateTime ReleaseDate { get; set; }
        public string DownloadPage { get; set; }
        public string DirectDownloadURL { get; set; }
    }
}
