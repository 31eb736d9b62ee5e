/*
 * Builds a demo window with a ribbon docked at the top and two tabs. The Home tab's button flips
 * the ribbon's ShowLogo. The Language tab's buttons switch the ribbon to English or Dutch through
 * ChangeLanguage. Button and Tab build each tab as one bar of 100×90 buttons, and Application.Run
 * shows the form until it is closed.
 */
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TalneVo.Controls;

static class Program
{
    static void Main()
    {
        var ribbon = new CysavexIdRibbonControl { Dock = DockStyle.Top, Height = 150 };
        ButtonItem toggleLogo = Button("Show/hide logo"), english = Button("English"), dutch = Button("Nederlands");
        toggleLogo.Click += (s, e) => ribbon.ShowLogo = !ribbon.ShowLogo;
        english.Click += (s, e) => ribbon.ChangeLanguage(new CultureInfo("en"));
        dutch.Click += (s, e) => ribbon.ChangeLanguage(new CultureInfo("nl"));
        ribbon.Controls.Add(Tab("Home", toggleLogo));
        ribbon.Controls.Add(Tab("Language", english, dutch));
        Application.Run(new Form { Text = "TalneVo ribbon", Width = 900, Controls = { ribbon } });
    }

    static ButtonItem Button(string text) => new ButtonItem { Text = text, FixedSize = new System.Drawing.Size(100, 90) };

    static RibbonTabItem Tab(string text, params ButtonItem[] buttons)
    {
        var tab = new RibbonTabItem(text);
        var bar = new RibbonBar();
        bar.Items.AddRange(buttons);
        // The bar goes into the tab's Panel rather than the tab itself, because the panel is what
        // places the bars side by side.
        tab.Panel.Controls.Add(bar);
        return tab;
    }
}
