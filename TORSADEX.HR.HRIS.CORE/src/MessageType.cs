using System;

namespace TORSADEX.HR.HRIS.CORE
{
    /// <summary>
    /// Enumeration of Messages Types
    /// </summary>
    [Serializable]
    public enum MessageType
    {
        /// <summary>
        /// Represents an error message
        /// </summary>
        Error,

        /// <summary>
        /// Represents an information message
        /// </summary>
        Information,

        /// <summary>
        /// Represents a success message
        /// </summary>
        Success
    }
}
