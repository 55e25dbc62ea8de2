using System.Collections.Generic;

namespace DeepSound.Logic
{
    public class TempWavFactory
    {
        public static TempWavFactory Instance { get; } = new TempWavFactory();

        /// <summary>
        /// The output formats: the file extension and the text shown for it.
        /// </summary>
        public List<Pair<string, string>> SupportedOutputFormats { get; } = new List<Pair<string, string>> {
            new Pair<string, string>("wav", "Wave (*.wav)"),
            new Pair<string, string>("flac", "FLAC (*.flac)")
        };

        private TempWavFactory()
        {
        }
    }
}
