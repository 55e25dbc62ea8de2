using System.IO;

namespace DeepSound.Logic
{
    /// <summary>
    /// An audio file chosen as the carrier.
    /// </summary>
    public class AudioFile
    {
        /// <summary>
        /// The name without its folder, such as "song.mp3".
        /// </summary>
        public string FileName { get; private set; }

        public AudioFile(string filePath)
        {
            FileName = Path.GetFileName(filePath);
        }
    }
}
