using System.Drawing;

namespace TalneVo.Properties
{
    internal static class Resources
    {
        /// <summary>The logo; a blank placeholder of the same size.</summary>
        internal static Bitmap cysavex_id_693x152_transparant =>
            new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("TalneVo.Properties.cysavex_id_693x152_transparant.png"));
    }
}
