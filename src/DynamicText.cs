using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WRPN
{
    /// <summary>
    /// TextBox that picks a font size on every text change so the text fills its width.
    /// </summary>
    public class DynamicText : System.Windows.Forms.TextBox
    {
        private const int MIN_FONT = 5;
        private const int MAX_FONT = 100;

        private int pfvMinFontSize;
        private int pfvMaxFontSize;
        private bool pfvAutoScale;

        #region Private Vars
        private int widthLimitPixels;
        private float calcMax;
        private System.ComponentModel.IContainer components;
        #endregion Private Vars

        public DynamicText()
        {
            InitializeComponent();
            this.TextChanged += new EventHandler(DynamicText_TextChanged);
            pfvMinFontSize = MIN_FONT;
            pfvMaxFontSize = MAX_FONT;
            pfvAutoScale = true;
        }

        private void DynamicText_TextChanged(object sender, EventArgs e)
        {
            widthLimitPixels = Width - Margin.Right - Margin.Left;
            // The height cap keeps the font within the box. For example, 45 px of inner height
            // gives a cap of 30.
            calcMax = (Height - Margin.Top - Margin.Bottom) / 1.5F;

            // With scaling off or empty text, the current font is kept.
            if (pfvAutoScale && !String.IsNullOrEmpty(Text))
            {
                Graphics grDevice = CreateGraphics();  // Create on Demand ($)
                TextFormatFlags txtFlags = TextFormatFlags.Default;
                Size size = new Size(Int32.MaxValue, Int32.MaxValue);
                float fSize = pfvMinFontSize;
                Font fnt = new Font(Font.FontFamily, fSize);
                int iWidth = TextRenderer.MeasureText(grDevice, Text, fnt, size, txtFlags).Width;

                // Grows one point at a time from MinFontSize. It stops once the text reaches the
                // width limit or the size passes MaxFontSize or the height cap.
                while ((iWidth < widthLimitPixels) && (fSize <= pfvMaxFontSize) && (fSize <= calcMax))
                {
                    fSize = fSize + 1;
                    fnt.Dispose();
                    fnt = new Font(Font.FontFamily, fSize);
                    iWidth = TextRenderer.MeasureText(grDevice, Text, fnt, size, txtFlags).Width;
                } // while
                fnt.Dispose();

                // The loop ends one step past the fit, so the size backs off, though not below
                // MinFontSize. An exit at 21 gives 19.75.
                fSize = Math.Max(fSize - 1.25F, pfvMinFontSize);
                // Mono fits a multiline box's height to its font; the box keeps the height it was
                // given, since that height caps the next font.
                int height = Height;
                Font old = Font;
                Font = new Font(Font.FontFamily, fSize);
                old.Dispose();
                Height = height;
                grDevice.Dispose();
            }
        } // DynamicText_TextChanged

        public int MinFontSize
        {
            // Values below MIN_FONT are ignored.
            set { if (value >= MIN_FONT) pfvMinFontSize = value; }
            get { return pfvMinFontSize; }
        }

        public int MaxFontSize
        {
            // Values above MAX_FONT are ignored.
            set { if (value <= MAX_FONT) pfvMaxFontSize = value; }
            get { return pfvMaxFontSize; }
        }

        public bool AutoScale
        {
            set { pfvAutoScale = value; }
            get { return pfvAutoScale; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    } // class DynamicText
} // namespace WRPN
