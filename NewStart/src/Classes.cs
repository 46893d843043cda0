using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using SerialKILLER;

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
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            // The default Click of a UserControl fires for every mouse button, the MouseUp handler below raises it instead
            this.SetStyle(ControlStyles.StandardClick, false);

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
                        this.ParentForm.Close();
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
                // DrawRectangle takes one pixel more than its width and height, so the border is one smaller to stay inside
                using (Pen border = new Pen(Color.FromArgb(29, 93, 110)))
                {
                    g.DrawRectangle(border, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }

        //Draw the text, wrapped at the width just like GetButtonHeight measures it
        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, this.Text, SystemFonts.MenuFont, new Rectangle(0, 0, this.Width, this.Height), Color.White, TextFormatFlags.WordBreak);
        }
    }

    // This is a custom label class.
    // The default labels would not let me choose how the text is smoothed
    // So this custom label takes the rendering hint and paints with it.
    public class Label : System.Windows.Forms.Label
    {
        public TextRenderingHint TextRenderingHint { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = this.TextRenderingHint;
            base.OnPaint(e);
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
    [Serializable()] // Settings holds a list of these, so they are serialized with it
    public class TileInfo
    {
        public string name;
        public string icon;
        public string path;
        public bool largetile;
    }

    // This class readies everything the forms need, before any window is opened
    public static class BootStrapHelper
    {
        public static bool BootStrap()
        {
            SettingsHelper.LoadSettings();
            return true;
        }
    }

    // This class keeps the settings of the program and writes them to a file in the user's folder
    public static class SettingsHelper
    {
        public static Settings settings = new Settings(); // Never null, so the forms can always read it
        private static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NewStart");
        private static string file = Path.Combine(folder, "settings.dat");
        private static Manager<Settings> manager = new Manager<Settings>(SerializerType.Binary);

        public static void LoadSettings()
        {
            // Load gives null when there is no file yet, the first time the program runs
            settings = manager.Load(file) ?? new Settings();
        }

        public static void SaveSettings()
        {
            try
            {
                Directory.CreateDirectory(folder);
                manager.Save(settings, file);
            }
            catch (Exception e) // Whatever was closing goes on, but the user has to know that the settings are not kept
            {
                MessageBox.Show("The settings could not be saved: " + e.Message, "NewStart");
            }
        }
    }

    // This class reads the mouse all the time, also when the click is outside of our own windows
    public static class MouseHelper
    {
        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int vKey);
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out Point lpPoint);

        public static event MouseEventHandler MouseClick;
        public static bool Enabled = false; // Clicks are only passed on while this is set
        private static volatile bool running = true;

        static MouseHelper() // The reading starts the first time the class is used
        {
            Thread thread = new Thread(ReadMouse);
            thread.IsBackground = true;
            thread.Start();
        }

        // This runs on its own thread, so whoever handles a click has to invoke onto its own thread
        private static void ReadMouse()
        {
            bool left = false, right = false;
            while (running)
            {
                bool leftDown = (GetAsyncKeyState(0x01) & 0x8000) != 0; // VK_LBUTTON
                bool rightDown = (GetAsyncKeyState(0x02) & 0x8000) != 0; // VK_RBUTTON
                // Only the moment a button goes down counts as a click
                if ((leftDown && !left) || (rightDown && !right))
                {
                    Point position;
                    GetCursorPos(out position);
                    MouseEventHandler handler = MouseClick;
                    if (Enabled && handler != null)
                        handler(null, new MouseEventArgs(leftDown && !left ? MouseButtons.Left : MouseButtons.Right, 1, position.X, position.Y, 0));
                }
                left = leftDown;
                right = rightDown;
                Thread.Sleep(10);
            }
        }

        public static void Dispose()
        {
            running = false;
        }
    }

    public static class PointsHelper
    {
        // Both the point and the bounds of the form are in screen coordinates
        public static bool OutMenu(Point point, Form form)
        {
            return !form.Bounds.Contains(point);
        }
    }

    // This class adds, removes and lays out the tiles of the menu
    public static class TilesHelper
    {
        public static void AddTile(TileInfo t)
        {
            CycleForm.menuForm.flowLayoutPanel1.Controls.Add(new Tile(t.largetile, t.name, t.path, t.icon));
        }

        public static void RemoveTile(Tile t)
        {
            CycleForm.menuForm.flowLayoutPanel1.Controls.Remove(t);
            t.Dispose();
        }

        public static void ReloadLayout()
        {
            CycleForm.menuForm.ReloadTiles();
        }
    }

    public static class AnimationHelper
    {
        // Moves the tiles up (negative) or down (positive), but never further than the first tile back at its place
        // or the last tile with its bottom at the bottom of the panel.
        public static void MoveTiles(FlowLayoutPanel panel, int pixels, bool animate)
        {
            if (panel.Controls.Count == 0)
                return;
            Control first = panel.Controls[0];
            Control last = panel.Controls[panel.Controls.Count - 1];
            int toTop = panel.Padding.Top + first.Margin.Top - first.Top; // How far down the tiles may still go
            int toBottom = Math.Min(0, panel.ClientSize.Height - last.Bottom); // How far up the tiles may still go
            int move = Math.Max(Math.Min(pixels, toTop), toBottom);

            int steps = animate ? 5 : 1;
            for (int i = 0; i < steps; i++)
            {
                int step = move / steps + (i == steps - 1 ? move % steps : 0);
                // The layout is held back, otherwise the panel would put the tiles right back
                panel.SuspendLayout();
                foreach (Control c in panel.Controls)
                    c.Top += step;
                panel.ResumeLayout(false);
                if (animate)
                {
                    panel.Refresh();
                    Thread.Sleep(15);
                }
            }
        }
    }

    public static class ShortcutsHelper
    {
        // The image of the icon that Windows shows for the file
        public static Image GetIcon(string path)
        {
            return Icon.ExtractAssociatedIcon(path).ToBitmap();
        }
    }

    // The ways to end the session, their values are the EWX flags of ExitWindowsEx
    public enum RestartOptions
    {
        LogOff = 0x00,
        Reboot = 0x02,
        PowerOff = 0x08
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TOKEN_PRIVILEGES
    {
        public int PrivilegeCount;
        public LUID Luid;
        public int Attributes;
    }

    // This class asks Windows to log off, reboot or turn off
    public static class PowerHelper
    {
        private const int TOKEN_ADJUST_PRIVILEGES = 0x20;
        private const int TOKEN_QUERY = 0x08;
        private const int SE_PRIVILEGE_ENABLED = 0x02;
        private const int EWX_FORCE = 0x04;

        [DllImport("advapi32.dll")]
        private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, out IntPtr TokenHandle);
        [DllImport("advapi32.dll")]
        private static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, out LUID lpLuid);
        [DllImport("advapi32.dll")]
        private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, bool DisableAllPrivileges, ref TOKEN_PRIVILEGES NewState, int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);
        [DllImport("user32.dll")]
        private static extern bool ExitWindowsEx(int uFlags, int dwReason);

        public static void ExitWindows(RestartOptions how, bool force)
        {
            // Windows only ends the session for a process that holds the shutdown privilege, so we enable it first
            IntPtr token;
            OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, out token);
            TOKEN_PRIVILEGES privileges = new TOKEN_PRIVILEGES();
            privileges.PrivilegeCount = 1;
            privileges.Attributes = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, "SeShutdownPrivilege", out privileges.Luid);
            AdjustTokenPrivileges(token, false, ref privileges, 0, IntPtr.Zero, IntPtr.Zero);
            ExitWindowsEx((int)how | (force ? EWX_FORCE : 0), 0);
        }
    }
}
