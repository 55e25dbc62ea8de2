namespace DeepSound.Logic
{
    /// <summary>
    /// Coder settings: the carrier file, the output file, the quality mode and the encryption key.
    /// </summary>
    public class WawCoder
    {
        public enum EncodeModes
        {
            LowQuality,
            NormalQuality,
            HiQuality
        }

        public string Key { get; set; }
        public bool Encrypt { get; set; }
        public string EncoderOutputFilePath { get; set; }
        public EncodeModes EncodeQualityMode { get; set; } = EncodeModes.NormalQuality;

        /// <summary>
        /// The carrier file; null until one is chosen.
        /// </summary>
        public AudioFile BaseFile { get; set; }
    }
}
