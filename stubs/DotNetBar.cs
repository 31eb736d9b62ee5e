// Stand-in for DevComponents.DotNetBar, a commercial control suite that cannot be had here:
// only the members that TalneVo calls, on plain Windows Forms controls. It checks no licence key.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eHorizontalItemsAlignment { Left, Right }

    public enum eImagePosition { Left, Top }

    public enum eButtonStyle { Default, ImageAndText }

    public class RibbonControl : TabControl
    {
        public event EventHandler SelectedRibbonTabChanged;

        public RibbonTabItem SelectedRibbonTabItem => SelectedTab as RibbonTabItem;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedRibbonTabChanged?.Invoke(this, e);
        }

        public void RecalcLayout() => SelectedRibbonTabItem?.Panel.PerformLayout();
    }

    public class RibbonTabItem : TabPage
    {
        public RibbonTabItem(string text) : base(text) => Controls.Add(Panel);

        public RibbonPanel Panel { get; } = new RibbonPanel { Dock = DockStyle.Fill };
    }

    /// <summary>Lays its bars out left to right in the order of their Left, each at its preferred width.</summary>
    public class RibbonPanel : Panel
    {
        private bool stretchLastRibbonBar;

        public bool StretchLastRibbonBar
        {
            get => stretchLastRibbonBar;
            set { stretchLastRibbonBar = value; PerformLayout(); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            RibbonBar[] bars = Controls.OfType<RibbonBar>().OrderBy(b => b.Left).ToArray();
            int left = 0;
            foreach (RibbonBar bar in bars)
            {
                int width = bar.GetPreferredSize(Size.Empty).Width;
                if (StretchLastRibbonBar && bar == bars.Last())
                {
                    width = Math.Max(width, ClientSize.Width - left);
                }
                bar.SetBounds(left, 0, width, ClientSize.Height);
                left += width;
            }
        }
    }

    public class RibbonBar : FlowLayoutPanel
    {
        public RibbonBar() => WrapContents = false;

        public ControlCollection Items => Controls;

        public string LicenseKey { get; set; }

        /// <summary>
        /// These two properties, like ResizeItemsToFit below, are only stored here and change
        /// nothing. In DotNetBar they govern how a bar's items shrink or overflow when the bar gets
        /// too narrow.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }

        public bool ResizeItemsToFit { get; set; }

        public eHorizontalItemsAlignment HorizontalItemAlignment
        {
            set => FlowDirection = value == eHorizontalItemsAlignment.Right ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }
    }

    public class ButtonItem : Button
    {
        /// <summary>Scales the image already set to this size.</summary>
        public Size ImageFixedSize { set => Image = new Bitmap(Image, value); }

        public Size FixedSize { set => Size = value; }

        public eImagePosition ImagePosition
        {
            set => TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }

        public eButtonStyle ButtonStyle { get; set; }
    }
}
