/*
 * Keeps a right-aligned bar with a clickable logo button on whichever ribbon tab is selected, and
 * moves it whenever the selection changes. Setup waits for the owning form: the first visibility
 * change hooks the form's Load event, and on load PostInitialize subscribes to tab changes and
 * places the bar for the first time. UpdateLogo records in lastTab the tab that now holds the bar,
 * so it moves the bar only when the selection differs. Hiding the logo removes the bar and clears
 * lastTab. The button opens a web page picked by the current culture's two-letter language code,
 * with a fallback entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace TalneVo.Controls
{
    public class CysavexIdRibbonControl : CysavexFormsLocalization.Controls.LanguagesRibbonControl
    {
        private RibbonBar logoBar;
        private LogoButton logoButton;
        private RibbonTabItem lastTab;

        /// <summary>
        /// Set once PostInitialize has run, so later visibility changes no longer hook the form's
        /// Load event.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Stops the Load handler from being attached twice when visibility toggles before the form
        /// has loaded.
        /// </summary>
        private bool subbedToLoad;
        private bool showLogo = true;

        public CysavexIdRibbonControl()
        {
            VisibleChanged += (s, e) =>
            {
                if (!initialized && !subbedToLoad)
                {
                    subbedToLoad = true;
                    FindForm().Load += OwningFormLoaded;
                }
            };
        }

        private void OwningFormLoaded(Object sender, EventArgs e)
        {
            PostInitialize();
            // Detaching here means any later Load cannot run PostInitialize a second time.
            FindForm().Load -= OwningFormLoaded;
        }

        [Browsable(true)]
        public bool ShowLogo
        {
            get
            {
                return showLogo;
            }
            set
            {
                // Takes effect at once, even if PostInitialize has not run yet.
                showLogo = value;
                UpdateLogo();
            }
        }

        private void UpdateLogo()
        {
            SuspendLayout();
            if (ShowLogo)
            {
                RibbonTabItem currentTab = SelectedRibbonTabItem;
                // If the bar already sits on the selected tab, nothing is re-added, though lastTab
                // is still stored below.
                if (lastTab != currentTab)
                {
                    // Create the logo bar if we have to
                    if (logoBar == null)
                    {
                        logoBar = new RibbonBar { LicenseKey = DotNetBarInfo.LicenseKey, Text = "", AutoOverflowEnabled = false, ResizeItemsToFit = false, Left = 1000, HorizontalItemAlignment = eHorizontalItemsAlignment.Right };
                    }

                    // check if our logo button exists
                    if (logoButton == null)
                    {
                        logoButton = new LogoButton();
                        logoBar.Items.Add(logoButton);

                    }

                    // if we have a last tab, move the logobar off it and turn it off for last tab
                    if (lastTab != null && lastTab.Panel != null)
                    {
                        lastTab.Panel.Controls.Remove(logoBar);
                        // turn off the stretch setting in the lastTab only. Leave other tabs alone.
                        lastTab.Panel.StretchLastRibbonBar = false;
                    }

                    // Add the logo bar to the current tab.
                    if (currentTab != null && currentTab.Panel != null)
                    {
                        // With StretchLastRibbonBar on, the bar fills the panel's remaining width
                        // as its last ribbon bar, so right alignment pushes the logo to the far
                        // edge.
                        logoBar.Left = 1000;

                        currentTab.Panel.StretchLastRibbonBar = true;

                        currentTab.Panel.Controls.Add(logoBar);
                    }
                }

                // store this last tab for future reference.
                lastTab = currentTab;
            }
            else
            {
                // Clearing lastTab means turning the logo back on re-adds the bar, because the
                // current tab no longer equals lastTab.
                if (lastTab != null)
                {
                    lastTab.Panel.Controls.Remove(logoBar);
                    lastTab = null;
                }
            }
            // Resume, recalc and perform layout so the panel reflows after the bar is added or
            // removed.
            ResumeLayout();
            RecalcLayout();
            PerformLayout();
        }

        public virtual void PostInitialize()
        {
            SelectedRibbonTabChanged +=
                (s, e) =>
                {
                    // When the logo is hidden, tab changes leave the bar alone.
                    if (ShowLogo)
                    {
                        UpdateLogo();
                    }
                };

            UpdateLogo();

            initialized = true;
        }

        public new void PerformLayout()
        {
            base.PerformLayout();
        }

        private void ActiveTabPanelChanged()
        {
        }
    }

    public class LogoButton : ButtonItem, CysavexFormsLocalization.ITranslatable
    {
        /// <summary>
        /// Keys are compared with TwoLetterISOLanguageName values, and DEFAULT is the fallback key.
        /// </summary>
        private const string DUTCH = "nl";
        private const string DEFAULT = "default";
        private const string ENGLISH = "en";

        private const string ROOT_URL = "www.vendor.example";
        private const string SUFFIX = "/identification";

        private const string DUTCH_URL = ROOT_URL + "/nl" + SUFFIX;
        private const string ENGLISH_URL = ROOT_URL + SUFFIX;
        readonly System.Collections.Generic.Dictionary<string, string> webUrls = new System.Collections.Generic.Dictionary<string, string> 
        { 
            { DUTCH, DUTCH_URL }, 
            { ENGLISH, ENGLISH_URL },
            { DEFAULT, ENGLISH_URL } 
        };

        public LogoButton()
        {
            Image = Properties.Resources.cysavex_id_693x152_transparant;
            // The image is drawn at 230x50 inside a 270x90 button, with the text below it.
            ImageFixedSize = new Size(230, 50);
            FixedSize = new Size(270, 90);
            ImagePosition = eImagePosition.Top;
            ButtonStyle = eButtonStyle.ImageAndText;
            Text = Resources.MyStrings.Instance.Controls_LogoButton_Text;

            Click += (s, e) =>
            {
                // This reads CurrentCulture, not CurrentUICulture. For example, "nl-NL" gives "nl"
                // and its own entry, while "fr-FR" gives "fr", which has no entry and falls back
                // to DEFAULT.
                string language = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
                OpenWebsite(language);
            };
        }

        private void OpenWebsite(string language)
        {
            System.Diagnostics.Process.Start(webUrls.ContainsKey(language) ? webUrls[language] : webUrls[DEFAULT]);
        }

        #region ITranslatable Members

        public void OnTranslate()
        {
            // Re-reads the localized caption so the button text follows a language switch.
            Text = Resources.MyStrings.Instance.Controls_LogoButton_Text;
        }

        #endregion
    }
}
