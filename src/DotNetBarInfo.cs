namespace TalneVo
{
    /// <summary>DotNetBar's licence key: none ships, so it is empty.</summary>
    internal static class DotNetBarInfo
    {
        internal const string LicenseKey = "";
    }
}
