// Stand-in for CysavexFormsLocalization, the maker's own localization library, which cannot be had here:
// only the ribbon base class with its language switch, and ITranslatable.
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace CysavexFormsLocalization
{
    public interface ITranslatable
    {
        void OnTranslate();
    }

    namespace Controls
    {
        public class LanguagesRibbonControl : DevComponents.DotNetBar.RibbonControl
        {
            /// <summary>Makes the culture the thread's, then has every ITranslatable control in the ribbon translate itself.</summary>
            public void ChangeLanguage(CultureInfo culture)
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                Translate(Controls);
            }

            private static void Translate(Control.ControlCollection controls)
            {
                foreach (Control control in controls)
                {
                    (control as ITranslatable)?.OnTranslate();
                    Translate(control.Controls);
                }
            }
        }
    }
}
