using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

// This file contains all of the classes for the program

namespace NewStart
{
    // This is a custom button class.
    // The default buttons would not support the coloring that I wanted to have
    // So this custom button is used to accommodate this.
    public class Button : UserControl
    {
        // Based on the text and with the supplied width, we can calculate the height of the button
        public static int GetButtonHeight(string text, int width)
        {
            //Calculating the height of text with a used font and width, put some extra margin to the bottom of the button
            Size size = TextRenderer.MeasureText(text, SystemFonts.MenuFont, new Size(width, 0), TextFormatFlags.WordBreak);
            // MeasureText with a zero height and WordBreak wraps the text at the given width and
            // returns the full height. Two pixels are added as bottom margin, so one 18-pixel line
            // gives 20.
            return size.Height + 2;
        }
        private bool mouseover = false; // This var is used to temporarily keep the mousestate of the mouse while it is hovering over the control

        public Button() // Do the proper setup for the button
        {
            this.InitializeComponent();
            this.Tag = new object();
            this.Width = 150;

            // GrowOnly with AutoSize lets the button grow to fit its content but never shrink
            // below the width set above.
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.AutoSize = true;
            // Anchored left, right and bottom, the button stretches with its parent and stays at
            // the bottom.
            this.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);

            // This is the event hookup where we check the events from the mouse to the correct handler
            this.MouseEnter += new EventHandler(btnControl_Enter);
            this.MouseLeave += new EventHandler(btnControl_Leave);
            this.MouseUp += new MouseEventHandler(btnControl_Click);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Button";
            this.ResumeLayout(false);
        }

        private void btnControl_Enter(object sender, System.EventArgs e) // Handler for mouse enter
        {
            mouseover = true;
            this.Invalidate(); // This makes a redraw for the button, so we can see the highlight effect
        }

        private void btnControl_Leave(object sender, System.EventArgs e) // Handler for mouse leave
        {
            mouseover = false;
            this.Invalidate(); // This also makes a redraw.
        }
        private void btnControl_Click(object sender, MouseEventArgs e) // Handler for a mouse click
        {
            // MouseUp fires for every button, so the left-button check stands in for a Click
            // event.
            if (e.Button == MouseButtons.Left) // We need to process the default Click Event, but ONLY for the left mouse button. We need to filter this event.
            {
                if (this.ParentForm != null)
                {
                    // This is an exact type check, so a form derived from MenuForm is not closed
                    // here. The menu closes before the Click handlers run.
                    if (this.ParentForm.GetType() == typeof(MenuForm))
                    {
                        MenuForm form = (MenuForm)this.ParentForm;
                        form.Close();
                    }
                }
                this.OnClick(e);
            }
        }

        //Draw the background gradient
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle bounds = new Rectangle(0, 0, this.Width, this.Height);

            // Paint Default Background with gradient
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Color.FromArgb(0, 72, 90), Color.FromArgb(0, 89, 111), 90))
            {
                g.FillRectangle(brush, bounds);
            }

            // If the mouse hovers, add wrapping border in modified color
            if (mouseover)
            {
                Pen border = new Pen(Color.FromArgb(29, 93, 110));
                g.DrawRectangle(border, bounds);
            }
        }
    }

    // Settings is a class to store all the sessionbased settings
    [Serializable()] // This is required to allow the class to be serialized
    public class Settings
    {
        /// <summary>
        /// The list order is the tile order: SaveTiles writes the panel's controls in order and
        /// LoadTiles adds them back in that order.
        /// </summary>
        public List<TileInfo> tiles = new List<TileInfo>();
        public Settings(System.Windows.Forms.Form form)
        {
            WindowPos = form.Location;
            WindowSize = form.Size;
        }
        public Settings() { }
        public Point WindowPos = Point.Empty;
        public Size WindowSize = Size.Empty;
        public bool dpaddirections = true;
        public bool startinheritex = false;
        public bool multiTileClick = false;
        public bool TouchMode = true;
        public bool TouchModeEX = true;
        public bool ControllerMode = true;
    }

    /// <summary>
    /// One saved tile. A null or empty icon means the icon is taken from path, and largetile picks
    /// the tile width.
    /// </summary>
    public class TileInfo
    {
        public string name;
        public string icon;
        public string path;
        public bool largetile;
    }

}
