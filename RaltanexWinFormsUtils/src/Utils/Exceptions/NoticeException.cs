using System;

namespace Raltanex.Utils.Exceptions
{
    /// <summary>
    /// Exception whose message is meant to be shown to the user as a notice.
    /// </summary>
    public class NoticeException : Exception
    {
        public NoticeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
