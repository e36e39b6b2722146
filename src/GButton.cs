using System;
using System.Windows.Forms;
using System.Drawing;

namespace WRPN
{
    // Button properties for the button objects on the calculator face
    public class GButton : Button
    {
        private Bitmap pfvImageUp;
        private Bitmap pfvImageDown;
        private Bitmap pfvImageHover;
        private int pfvX;
        private int pfvY;
        private Byte pfvKeyCode;
        private System.ComponentModel.IContainer components;

        public GButton()  //contructor method
        {
            this.MouseLeave += GButton_MouseLeave;
            this.MouseEnter += GButton_MouseEnter;
            this.MouseUp += GButton_MouseUp;
            this.MouseDown += GButton_MouseDown;
            InitializeComponent();
            // Flat with no border so the bitmap alone draws the key face.
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            // Stretch fits bitmaps of any pixel size to the 37 by 33 button.
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Width = 37;
            this.Height = 33;
        }  // end contructor method

        // get and set are like methods of property, e.g. GButton.ImageUp.get()
        public Bitmap ImageUp
        {
            get
            {
                return pfvImageUp;
            }
            // Shown at once; down and hover images appear only on the next mouse event.
            set
            {
                pfvImageUp = value;
                this.BackgroundImage = pfvImageUp;
            }
        }  // end get and set ImageUp

        public Bitmap ImageDown
        {
            get
            {
                return pfvImageDown;
            }
            set
            {
                pfvImageDown = value;
            }
        }  // end get and set ImageDown

        public Bitmap ImageHover
        {
            get
            {
                return pfvImageHover;
            }
            // Leaving this null turns off hover switching; mouse up then restores the up image.
            set
            {
                pfvImageHover = value;
            }
        }  // end get and set ImageHover

        // set and get button location X panel coordinate
        public int X
        {
            // Stored only; changing X or Y does not move the button.
            get
            {
                return pfvX;
            }
            set
            {
                pfvX = value;
            }
        }  // end get and set X

        // set and get button location Y panel coordinate
        public int Y
        {
            get
            {
                return pfvY;
            }
            set
            {
                pfvY = value;
            }
        }  // end get and set Y

        // set and get button key code
        public byte KeyCode
        {
            get
            {
                return pfvKeyCode;
            }
            set
            {
                pfvKeyCode = value;
            }
        }  // end get and set KeyCode

        /// <summary>
        /// Fires for any mouse button, not just the left.
        /// </summary>
        private void GButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = pfvImageDown;
        }  // end Button down

        private void GButton_MouseUp(object sender, MouseEventArgs e)
        {
            // The pointer is normally still over the button on release, so the hover image wins
            // when set.
            if (pfvImageHover is null)
                this.BackgroundImage = pfvImageUp;
            else
                this.BackgroundImage = pfvImageHover;
        }  // end Button up

        // mouse hover over button, highlight
        private void GButton_MouseEnter(object sender, EventArgs e)
        {
            if (pfvImageHover != null)
            {
                this.BackgroundImage = pfvImageHover;
            }
        }  // end mouse Enter

        // mouse exited hovering over button, unhighlight
        private void GButton_MouseLeave(object sender, EventArgs e)
        {
            // Without a hover image, enter never changed the face, so nothing is restored.
            if (pfvImageHover != null)
            {
                this.BackgroundImage = pfvImageUp;
            }
        }  // end mouse Leave

        /// <summary>
        /// The bitmaps are not disposed here; whoever assigns them keeps ownership.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }
    }  // end control class GButton
}
