/*
 * Reads UI texts from the assembly's MyStrings resources through one shared Instance. Each
 * property read asks the ResourceManager again, so it follows whatever UI culture the thread has
 * at that moment.
 */
using System.Resources;

namespace TalneVo.Resources
{
    /// <summary>Texts in the UI culture: MyStrings.restext (English), MyStrings.nl.restext (Dutch).</summary>
    public class MyStrings
    {
        private readonly ResourceManager resources = new ResourceManager("TalneVo.Resources.MyStrings", typeof(MyStrings).Assembly);

        public static MyStrings Instance { get; } = new MyStrings();

        public string Controls_LogoButton_Text => resources.GetString(nameof(Controls_LogoButton_Text));
    }
}
