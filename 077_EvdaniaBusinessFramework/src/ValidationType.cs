namespace Evdania.Business.Framework
{
    /// <summary>
    /// ValidationType enumeration.
    /// </summary>
    public enum ValidationType
    {
        /// <summary>
        /// Values rise with severity, so comparisons like &gt;= Error rank results.
        /// </summary>
        Information = 0x0000,
        Warning = 0x0001,
        Error = 0x0002,
        Fatal = 0x0003
    }
}
