namespace TalneVo
{
    /// <summary>
    /// The DotNetBar licence key given to the ribbon's bars. No key ships with this code: it stays empty.
    /// </summary>
    internal static class DotNetBarInfo
    {
        internal const string LicenseKey = "";
    }
}
