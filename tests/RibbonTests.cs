/*
 * Tests the ribbon inside a shown form. They check where the logo bar sits as tabs change, that
 * ShowLogo removes and restores it, which vendor page a logo click opens for a culture, and that
 * the logo caption follows ChangeLanguage. xunit makes a new instance for every test, so each test
 * gets a fresh ribbon and tabs. Show should run once per instance, since it adds the bar and tabs.
 * KeepingCulture puts back the thread cultures that the language tests change.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TalneVo.Controls;
using Xunit;

namespace TalneVo.Tests
{
    // One class, so that xunit runs these WinForms tests one after another.
    public class RibbonTests
    {
        private readonly CysavexIdRibbonControl ribbon = new CysavexIdRibbonControl { Dock = DockStyle.Top, Height = 150 };
        private readonly RibbonTabItem first = new RibbonTabItem("First"), second = new RibbonTabItem("Second");

        private Form Show()
        {
            // Only the first tab gets an ordinary bar, so the logo bar has a neighbour to sit
            // beside there, while the second tab stays empty.
            first.Panel.Controls.Add(new RibbonBar { Items = { new ButtonItem() } });
            ribbon.Controls.Add(first);
            ribbon.Controls.Add(second);
            var form = new Form { Width = 900, Controls = { ribbon } };
            form.Show();
            return form;
        }

        /// <summary>
        /// Returns null when the tab has no logo bar. SingleOrDefault also fails the test if two
        /// such bars turn up.
        /// </summary>
        private static RibbonBar LogoBar(RibbonTabItem tab) =>
            tab.Panel.Controls.OfType<RibbonBar>().SingleOrDefault(b => b.Items.OfType<LogoButton>().Any());

        private LogoButton Logo => LogoBar(first).Items.OfType<LogoButton>().Single();

        private static void KeepingCulture(Action test)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            try { test(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; Thread.CurrentThread.CurrentUICulture = uiCulture; }
        }

        [Fact]
        public void LogoFollowsTheSelectedTab()
        {
            using (Show())
            {
                // The logo bar must start right of the ordinary bar and end exactly at the panel's
                // right edge.
                Assert.True(LogoBar(first).Left >= first.Panel.Controls[0].Right);
                Assert.Equal(first.Panel.ClientSize.Width, LogoBar(first).Right);
                ribbon.SelectedTab = second;
                // The logo bar moves rather than being copied, so the tab left behind has none.
                Assert.Null(LogoBar(first));
                Assert.Equal(second.Panel.ClientSize.Width, LogoBar(second).Right);
                Assert.False(first.Panel.StretchLastRibbonBar);
            }
        }

        [Fact]
        public void ShowLogoTakesTheBarOffAndPutsItBack()
        {
            using (Show())
            {
                ribbon.ShowLogo = false;
                Assert.Null(LogoBar(first));
                ribbon.SelectedTab = second;
                ribbon.ShowLogo = true;
                Assert.NotNull(LogoBar(second));
            }
        }

        [Fact]
        public void LogoClickOpensThePageInTheUsersLanguage()
        {
            // Stands in for a browser: each page address becomes an executable shell script in a
            // temporary folder that goes first on PATH. The test expects the click to run the
            // script named after the page, which writes its address to the record file. Writing a
            // .tmp file and then renaming it with mv makes the record appear whole, so the poll
            // below never reads it half written.
            string browser = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), record = Path.Combine(browser, "opened");
            foreach (string page in new[] { "www.vendor.example/identification", "www.vendor.example/nl/identification" })
            {
                string script = Path.Combine(browser, page);
                Directory.CreateDirectory(Path.GetDirectoryName(script));
                File.WriteAllText(script, "#!/bin/sh\necho " + page + " > " + record + ".tmp; mv " + record + ".tmp " + record + "\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
            }
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", browser + ":" + path);
            Func<string, string> click = language =>
            {
                File.Delete(record);
                // Only CurrentCulture changes here, so these asserts rely on the page being chosen
                // from it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(language);
                Logo.PerformClick();
                // Waits up to 100 × 100 ms, about ten seconds, because the script runs in another
                // process. If no record appears, ReadAllText throws and the test fails.
                for (int i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(100);
                return File.ReadAllText(record).Trim();
            };
            try
            {
                using (Show())
                {
                    KeepingCulture(() =>
                    {
                        Assert.Equal("www.vendor.example/nl/identification", click("nl"));
                        // German has no page of its own, so the expected result is the page
                        // without a language folder.
                        Assert.Equal("www.vendor.example/identification", click("de"));
                    });
                }
            }
            finally
            {
                // Runs even when an assert fails, so PATH is restored and the fake browser folder
                // removed for later tests.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(browser, true);
            }
        }

        [Fact]
        public void CaptionFollowsALanguageSwitch()
        {
            using (Show())
            {
                KeepingCulture(() =>
                {
                    // The caption must change on ChangeLanguage alone, without the form being
                    // rebuilt.
                    ribbon.ChangeLanguage(new CultureInfo("nl"));
                    Assert.Equal("Identificatie", Logo.Text);
                    ribbon.ChangeLanguage(new CultureInfo("en"));
                    Assert.Equal("Identification", Logo.Text);
                });
            }
        }
    }
}
