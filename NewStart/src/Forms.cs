/*
 * Drives a custom Start menu. CycleForm is the main window and holds the only MenuForm and AppForm
 * in static fields. Its Start button shows the menu as a modal dialog, and when the menu closes it
 * decides, from the stop and openAppForm flags, whether to exit or to show the app list. The tiles
 * live in SettingsHelper.settings.tiles: LoadTiles builds panel controls from that list and
 * SaveTiles writes the panel back into it, and the settings are saved on every menu close.
 * MouseHelper clicks come from a background thread and close the menu through Invoke, while
 * SettingsForm and EditTile write their fields back into the same settings object and save it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;

// This source file contains all the forms that are used in the program
namespace NewStart
{
    public class MenuForm : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        public FlowLayoutPanel flowLayoutPanel1;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label3;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem turnOffToolStripMenuItem;
        private ToolStripMenuItem rebootToolStripMenuItem;
        private ToolStripMenuItem logOffToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem newStartToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private IContainer components = null;

        public MenuForm()
        {
            InitializeComponent();
            // This works out to WorkingArea.Height minus the form height, so the menu's bottom
            // edge meets the top of a bottom taskbar; with bounds 1080, working area 1040 and
            // height 600, Top is 1080 - 40 - 600 = 440.
            this.Top = Screen.PrimaryScreen.Bounds.Height - (Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height) - this.Height;

            label2.Text = MetroHelper.CircledForwardIcon;
            label3.Text = MetroHelper.PowerIcon;

            this.MouseWheel += new MouseEventHandler(MenuForm_MouseWheel);
            // The handler is called on MouseHelper's thread, and MouseHelper passes clicks on only
            // while Enabled is set, which Shown sets and FormClosing clears.
            MouseHelper.MouseClick += new MouseEventHandler(MouseHelper_MouseClick);
        }
        /// <summary>
        /// This only adds controls and does not clear the panel, so callers call it on an empty
        /// panel to avoid duplicate tiles.
        /// </summary>
        public void LoadTiles()
        {
            //Load folders
            foreach (TileInfo t in SettingsHelper.settings.tiles)
            {
                // A tile that throws is skipped silently, so the later tiles are still loaded.
                try
                {
                    TilesHelper.AddTile(t);
                }
                catch
                { }
            }
        }
        /// <summary>
        /// The list is replaced in panel order, which is how drag reordering is kept, and LargeTile
        /// is read back from each tile's width. Nothing is written to disk here, which
        /// SettingsHelper.SaveSettings does. A control in the panel that is not a Tile makes the
        /// cast throw, and the catch then leaves a partly filled list.
        /// </summary>
        public void SaveTiles()
        {
            try
            {
                SettingsHelper.settings.tiles = new List<TileInfo>();
                foreach (Tile t in flowLayoutPanel1.Controls)
                {
                    SettingsHelper.settings.tiles.Add(new TileInfo() { largetile = t.LargeTile, name = t.Text, path = t.path, icon = t.iconpath });
                }
            }
            catch
            { }
        }

        /// <summary>
        /// The new tiles get a fresh flow layout, which also drops any Top offsets left by
        /// AnimationHelper.MoveTiles scrolling.
        /// </summary>
        public void ReloadTiles()
        {
            try
            {
                // Saving first keeps the current order and sizes across the clearing.
                SaveTiles();
                // Disposing a tile takes it out of the panel and lets go of its image and icon file.
                while (flowLayoutPanel1.Controls.Count > 0)
                    flowLayoutPanel1.Controls[0].Dispose();
                LoadTiles();
            }
            catch
            { }
        }
        /// <summary>
        /// e.Location is in screen coordinates from GetCursorPos, which is what OutMenu compares
        /// with Bounds. The Visible check keeps the menu open while a power option is picked,
        /// because the context menu lies outside the form. Invoke runs Close on the UI thread and
        /// blocks the polling thread until it returns.
        /// </summary>
        private void MouseHelper_MouseClick(object sender, MouseEventArgs e) //A mouse click has been registered
        {
            // If we clicked outside the menu and the context menu is not visible, close everything
            if (PointsHelper.OutMenu(e.Location, this) && !(contextMenuStrip1.Visible))
            {
                this.Invoke(new ThreadStart(this.Close));
            }
        }


        /// <summary>
        /// A positive Delta moves the tiles 50 pixels down, toward their first place. MoveTiles
        /// does this in five steps of 10 with 15 ms sleeps on the UI thread, and it clamps the move
        /// at either end.
        /// </summary>
        private void MenuForm_MouseWheel(object sender, MouseEventArgs e)
        {
            // To allow scrolling in the tiles
            if (e.Delta > 0) // Reach top
            {
                AnimationHelper.MoveTiles(flowLayoutPanel1, 50, true);
            }

            if (e.Delta < 0) // Reach bottom
            {
                AnimationHelper.MoveTiles(flowLayoutPanel1, -50, true);
            }
        }

        /// <summary>
        /// The dragged tile is the one Tile passed to DoDragDrop, and e.X and e.Y are screen
        /// coordinates, so they are turned into panel coordinates first.
        /// </summary>
        private void flowLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {
            Tile draggedTile = (Tile)e.Data.GetData(typeof(Tile));

            Point point = flowLayoutPanel1.PointToClient(new Point(e.X, e.Y));

            Control itemUnderMouse = flowLayoutPanel1.GetChildAtPoint(point);

            // Over a gap between tiles GetChildAtPoint gives null, so the index is -1, and
            // SetChildIndex with -1 moves the tile to the end of the panel.
            int index = flowLayoutPanel1.Controls.GetChildIndex(itemUnderMouse, false);

            flowLayoutPanel1.Controls.SetChildIndex(draggedTile, index);
            flowLayoutPanel1.Invalidate();

            // This saves the new order into the settings and rebuilds every tile from it.
            TilesHelper.ReloadLayout();
        }

        private void flowLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            // The Move effect is set whatever the data is, because DragDrop is not raised while
            // the effect stays None.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// CycleForm reads this only after ShowDialog returns, and it resets it to false before
        /// each show so a stale true can't reopen the apps.
        /// </summary>
        public bool openAppForm = false;

        private void label2_Click(object sender, EventArgs e)
        {
            // The modal loop ends only after this handler returns, so the flag set on the next
            // line is already set when CycleForm reads it.
            this.Close();
            openAppForm = true;
        }

        private void MenuForm_Shown(object sender, EventArgs e)
        {
            MouseHelper.Enabled = true;
        }

        /// <summary>
        /// Each way of closing the menu passes through here (an outside click, a started tile, the
        /// forward arrow, Exit, Settings), so the tiles reach disk on each close. SaveTiles has to
        /// run first so the file gets the current panel.
        /// </summary>
        private void MenuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MouseHelper.Enabled = false;
            SaveTiles();
            SettingsHelper.SaveSettings();
        }

        /// <summary>
        /// The colour is handed to AppForm here, since AppForm_Load copies it and AppForm can only
        /// be reached through the menu. The empty-panel check keeps the tiles from being added
        /// twice when Load is raised again.
        /// </summary>
        private void MenuForm_Load(object sender, EventArgs e)
        {
            CycleForm.appForm.back = this.BackColor;

            if (flowLayoutPanel1.Controls.Count == 0)
                LoadTiles();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CycleForm.Stop saves the settings, stops the mouse thread and closes the menu, and
            // FormClosing then saves the tiles once more.
            SaveTiles();
            CycleForm.Stop();
        }

        private void label3_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu opens at the cursor, and the Visible check in MouseHelper_MouseClick
            // depends on it.
            contextMenuStrip1.Show(Cursor.Position);
        }

        /// <summary>
        /// The tiles and settings are written before the session end is asked for instead of
        /// waiting for FormClosing, and the polling thread is stopped. force is false, so EWX_FORCE
        /// is not added to the flags.
        /// </summary>
        private void turnOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTiles();
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            PowerHelper.ExitWindows(RestartOptions.PowerOff, false);
        }

        /// <summary>
        /// Same order as Turn Off, with the reboot flag.
        /// </summary>
        private void rebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTiles();
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            PowerHelper.ExitWindows(RestartOptions.Reboot, false);
        }

        /// <summary>
        /// Same order as Turn Off, with the log-off flag.
        /// </summary>
        private void logOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTiles();
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            PowerHelper.ExitWindows(RestartOptions.LogOff, false);
        }


        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings window is modeless and has no owner, so it stays open after the menu
            // closes.
            new SettingsForm().Show();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Label and Button here resolve to the NewStart classes rather than the Windows Forms
        /// ones, which is why TextRenderingHint can be set. The 320 by 600 form has a tile column
        /// and a 50 pixel column holding the forward glyph at the top and the power glyph at the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label2 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label1 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label3 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.turnOffToolStripMenuItem = new ToolStripMenuItem();
            this.rebootToolStripMenuItem = new ToolStripMenuItem();
            this.logOffToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.newStartToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(320, 600);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new Font("Segoe UI Symbol", 19.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(273, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 47);
            this.label2.TabIndex = 9;
            this.label2.Text = "¬";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.label2.Click += new EventHandler(this.label2_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(270, 600);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Segoe UI Semilight", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(20, 10);
            this.label1.Margin = new Padding(20, 10, 10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 32);
            this.label1.TabIndex = 6;
            this.label1.Text = "Start";
            this.label1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AllowDrop = true;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(3, 55);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(3);
            this.flowLayoutPanel1.Size = new Size(264, 542);
            this.flowLayoutPanel1.TabIndex = 7;
            this.flowLayoutPanel1.DragDrop += new DragEventHandler(this.flowLayoutPanel1_DragDrop);
            this.flowLayoutPanel1.DragEnter += new DragEventHandler(this.flowLayoutPanel1_DragEnter);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(273, 50);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 498F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tableLayoutPanel3.Size = new Size(44, 547);
            this.tableLayoutPanel3.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Fill;
            this.label3.Font = new Font("Segoe UI Symbol", 19.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(3, 498);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 49);
            this.label3.TabIndex = 10;
            this.label3.Text = "¬";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.label3.MouseClick += new MouseEventHandler(this.label3_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.turnOffToolStripMenuItem,
            this.rebootToolStripMenuItem,
            this.logOffToolStripMenuItem,
            this.toolStripSeparator1,
            this.newStartToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 120);
            // 
            // turnOffToolStripMenuItem
            // 
            this.turnOffToolStripMenuItem.Name = "turnOffToolStripMenuItem";
            this.turnOffToolStripMenuItem.Size = new Size(152, 22);
            this.turnOffToolStripMenuItem.Text = "Turn Off";
            this.turnOffToolStripMenuItem.Click += new EventHandler(this.turnOffToolStripMenuItem_Click);
            // 
            // rebootToolStripMenuItem
            // 
            this.rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
            this.rebootToolStripMenuItem.Size = new Size(152, 22);
            this.rebootToolStripMenuItem.Text = "Reboot";
            this.rebootToolStripMenuItem.Click += new EventHandler(this.rebootToolStripMenuItem_Click);
            // 
            // logOffToolStripMenuItem
            // 
            this.logOffToolStripMenuItem.Name = "logOffToolStripMenuItem";
            this.logOffToolStripMenuItem.Size = new Size(152, 22);
            this.logOffToolStripMenuItem.Text = "Log Off";
            this.logOffToolStripMenuItem.Click += new EventHandler(this.logOffToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(149, 6);
            // 
            // newStartToolStripMenuItem
            // 
            this.newStartToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.newStartToolStripMenuItem.Name = "newStartToolStripMenuItem";
            this.newStartToolStripMenuItem.Size = new Size(152, 22);
            this.newStartToolStripMenuItem.Text = "NewStart";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(152, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // MenuForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 64, 80);
            this.ClientSize = new Size(320, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MenuForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Start";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.MenuForm_FormClosing);
            this.Load += new EventHandler(this.MenuForm_Load);
            this.Shown += new EventHandler(this.MenuForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    // This is a custom tile class. It automatically displays an icon (extracted from the file) and also a name.
    public class Tile : UserControl
    {
        /// <summary>
        /// Left click starts this with Process.Start, and when there is no icon path the image is
        /// also taken from it.
        /// </summary>
        public string path; // This field contains the path to the executable where the shortcut refers to
        /// <summary>
        /// Null or empty means the image comes from path.
        /// </summary>
        public string iconpath; // This field contains the custom icon path
        /// <summary>
        /// The screen position at mouse down, which MouseMove measures the drag distance from.
        /// </summary>
        private Point lastMousePos;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;
        public ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem removeTileToolStripMenuItem;
        private ToolStripMenuItem largeTileToolStripMenuItem;
        private ToolStripMenuItem editTileToolStripMenuItem;
        private IContainer components = null;
        /// <summary>
        /// LargeTile compares the width with this value only, so any width other than 123 counts as
        /// large.
        /// </summary>
        public static int defaultwidth = 123; // Default width of tiles
        public static int largewidth = 252; // Width of large tile
        public bool mouseover = false; // This var is used to temporarily keep the mousestate of the mouse while it is hovering over the control

        public Tile()
        {
            InitializeComponent();
        }
        /// <summary>
        /// If path has no file, GetIcon throws out of the constructor, and LoadTiles then skips
        /// that tile. A file icon is opened with Image.FromFile, which keeps that file in use until
        /// Dispose.
        /// </summary>
        public Tile(bool largetile, string text, string path, string iconpath)
        {
            InitializeComponent();
            if (largetile)
                this.Width = largewidth;
            else
                this.Width = defaultwidth;
            label1.Text = text;
            if (iconpath == null || iconpath == "")
                pictureBox1.Image = ShortcutsHelper.GetIcon(path);
            else
                pictureBox1.Image = Image.FromFile(iconpath);
            this.iconpath = iconpath;
            this.path = path;
            this.BackColor = Color.FromArgb(1, 74, 93);
        }

        /// <summary>
        /// The gradient runs left to right (angle 0), unlike Button's top-to-bottom one, and a
        /// one-pixel border is drawn inside the bounds.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle bounds = new Rectangle(0, 0, this.Width, this.Height);

            // Paint Default Background with gradient
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Color.FromArgb(0, 72, 90), Color.FromArgb(0, 89, 111), 0F))
            {
                g.FillRectangle(brush, bounds);
            }
            ControlPaint.DrawBorder(g, bounds, Color.FromArgb(29, 93, 110), ButtonBorderStyle.Solid);
        }

        // Easy way to determine if the tile is a largetile or not
        public bool LargeTile
        {
            get
            {
                if (this.Width == defaultwidth)
                    return false;
                else
                    return true;
            }
            // Only the width changes, and the flow panel then moves the tiles after this one.
            set
            {
                if (value)
                    this.Width = largewidth;
                else
                    this.Width = defaultwidth;
            }
        }

        // Easy way to determine if the tile should show text next to it or not
        public bool ShowText
        {
            get
            {
                return label1.Visible;
            }
            set
            {
                label1.Visible = value;
            }
        }
        // Easy way to get the value from the text next to the tile
        public override string Text
        {
            get
            {
                return label1.Text;
            }
            set
            {
                label1.Text = value;
            }
        }

        // Easy way to get the icon/image of the tile
        public Image Image
        {
            get
            {
                return pictureBox1.Image;
            }
            set
            {
                pictureBox1.Image = value;
                pictureBox1.Invalidate();
            }
        }

        // The following functions help out to either start a program, show the context menu, remember where we clicked the mouse or drag the element

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            lastMousePos = Cursor.Position;
            if (e.Button == MouseButtons.Right)
            {
                if (this.LargeTile)
                    largeTileToolStripMenuItem.Text = "Small Tile";
                else
                    largeTileToolStripMenuItem.Text = "Large Tile";
                contextMenuStrip1.Show(this, Point.Empty);
            }
        }

        /// <summary>
        /// If path can't be started, Process.Start throws and the menu is not closed. Otherwise
        /// closing the menu runs FormClosing, which saves the tiles.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Process.Start(path);
                this.ParentForm.Close();
            }
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            mouseover = true;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            mouseover = false;
        }

        /// <summary>
        /// A left-button move of 20 pixels or more on either axis starts the drag; a press at
        /// (100,100) and a move to (115,121) gives dx 15 and dy 21, so it starts. DoDragDrop blocks
        /// until the drop, and the Tile itself is the data that flowLayoutPanel1_DragDrop reads
        /// back.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            Point current = Cursor.Position;
            if ((Math.Abs(current.X - lastMousePos.X) >= 20 || Math.Abs(current.Y - lastMousePos.Y) >= 20) && e.Button == MouseButtons.Left)
            {
                CycleForm.menuForm.flowLayoutPanel1.DoDragDrop(this, DragDropEffects.Move);
            }
        }

        private void removeTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the panel changes here, and the settings list loses the tile at the next
            // SaveTiles.
            TilesHelper.RemoveTile(this);
        }

        private void largeTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ReloadLayout rebuilds every tile from the saved list, so after it this tile is
            // disposed and a new Tile with the new width takes its place.
            this.LargeTile = !this.LargeTile;
            TilesHelper.ReloadLayout();
        }

        private void editTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The EditTile constructor shows the form itself.
            new EditTile(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The picture box does not dispose its image, and an image from a file keeps that file locked
            if (disposing && (pictureBox1.Image != null))
                pictureBox1.Image.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBox1 = new PictureBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.removeTileToolStripMenuItem = new ToolStripMenuItem();
            this.largeTileToolStripMenuItem = new ToolStripMenuItem();
            this.editTileToolStripMenuItem = new ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI Light", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(3, 77);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tile";
            this.label1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.label1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.label1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.label1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Size = new Size(100, 100);
            this.tableLayoutPanel1.TabIndex = 1;
            this.tableLayoutPanel1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.tableLayoutPanel1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.tableLayoutPanel1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(94, 71);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseEnter += new EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseMove += new MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.removeTileToolStripMenuItem,
            this.largeTileToolStripMenuItem,
            this.editTileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 92);
            // 
            // removeTileToolStripMenuItem
            // 
            this.removeTileToolStripMenuItem.Name = "removeTileToolStripMenuItem";
            this.removeTileToolStripMenuItem.Size = new Size(152, 22);
            this.removeTileToolStripMenuItem.Text = "Remove Tile";
            this.removeTileToolStripMenuItem.Click += new EventHandler(this.removeTileToolStripMenuItem_Click);
            // 
            // largeTileToolStripMenuItem
            // 
            this.largeTileToolStripMenuItem.Name = "largeTileToolStripMenuItem";
            this.largeTileToolStripMenuItem.Size = new Size(152, 22);
            this.largeTileToolStripMenuItem.Text = "Large Tile";
            this.largeTileToolStripMenuItem.Click += new EventHandler(this.largeTileToolStripMenuItem_Click);
            // 
            // editTileToolStripMenuItem
            // 
            this.editTileToolStripMenuItem.Name = "editTileToolStripMenuItem";
            this.editTileToolStripMenuItem.Size = new Size(152, 22);
            this.editTileToolStripMenuItem.Text = "Edit Tile";
            this.editTileToolStripMenuItem.Click += new EventHandler(this.editTileToolStripMenuItem_Click);
            // 
            // Tile
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(1, 74, 93);
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = Color.White;
            this.Name = "Tile";
            this.Size = new Size(100, 100);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    // This is the start button. It is the main window of the program and stays at the bottom-left of the screen.
    public class CycleForm : Form
    {
        public static MenuForm menuForm; // The one menu, it is reused every time Start is clicked
        public static AppForm appForm; // The list of all the apps, opened by the forward arrow of the menu
        private static bool stop = false; // Set by Stop, the program ends when the menu has closed
        private Button button1;

        /// <summary>
        /// Both forms are made once here and reused for every click on Start.
        /// </summary>
        public CycleForm()
        {
            InitializeComponent();
            // On the bottom edge of the screen, so the menu opens just above it.
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Left, Screen.PrimaryScreen.Bounds.Bottom - this.Height);

            menuForm = new MenuForm();
            appForm = new AppForm();
        }

        /// <summary>
        /// ShowDialog blocks until the menu closes, and only then are the stop and openAppForm
        /// flags read, stop first.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            menuForm.openAppForm = false;
            menuForm.ShowDialog();
            // Exit closes the menu first, and the program ends here once the menu is gone.
            if (stop)
                Application.Exit();
            // The forward arrow closes the menu with openAppForm set, and then we show the apps.
            else if (menuForm.openAppForm)
                appForm.ShowDialog();
        }

        // This ends the program. Mono would not end the program from inside the menu (a dialog), so the menu closes first.
        public static void Stop()
        {
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            // The flag is set before Close so that button1_Click sees it as soon as ShowDialog
            // returns.
            stop = true;
            menuForm.Close();
        }

        /// <summary>
        /// A 100 by 40 borderless window filled by the Start button.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Fill;
            this.button1.Location = new Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 40);
            this.button1.TabIndex = 0;
            this.button1.Text = "Start";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // CycleForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 64, 80);
            this.ClientSize = new Size(100, 40);
            this.Controls.Add(this.button1);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CycleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "NewStart";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }

    // This form lists all the apps from the start menu folders. It is shown at the same place as the menu.
    public class AppForm : Form
    {
        public Color back; // The background color, the menu hands it over when it loads
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem pinToStartToolStripMenuItem;
        private IContainer components = null;

        public AppForm()
        {
            InitializeComponent();
            label1.Text = MetroHelper.CircledBackwardIcon;
        }

        /// <summary>
        /// The form takes the menu's colour and position, so it appears where the menu was.
        /// </summary>
        private void AppForm_Load(object sender, EventArgs e)
        {
            this.BackColor = back;
            this.Location = CycleForm.menuForm.Location;

            // The list is made again every time, so new or removed shortcuts show up
            while (flowLayoutPanel1.Controls.Count > 0)
                flowLayoutPanel1.Controls[0].Dispose();
            // Shortcuts are gathered from the per-user and all-users Start Menu Programs folders
            // and their subfolders. A name found in both gives two buttons.
            List<string> files = new List<string>();
            foreach (Environment.SpecialFolder folder in new Environment.SpecialFolder[] { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.CommonApplicationData })
            {
                string programs = System.IO.Path.Combine(Environment.GetFolderPath(folder), "Microsoft", "Windows", "Start Menu", "Programs");
                if (System.IO.Directory.Exists(programs))
                    files.AddRange(System.IO.Directory.GetFiles(programs, "*.lnk", System.IO.SearchOption.AllDirectories));
            }
            // The panel's Padding of 3 on each side takes 6 pixels and the scroll bar width is
            // also kept free; with a client width of 264 and a 17 pixel bar, buttons are 241 wide.
            int width = flowLayoutPanel1.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6;
            foreach (string file in files.OrderBy(f => System.IO.Path.GetFileNameWithoutExtension(f)))
            {
                Button button = new Button();
                // The size is set from the text below, it does not grow or stretch in the list
                button.AutoSize = false;
                button.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                button.Text = System.IO.Path.GetFileNameWithoutExtension(file);
                button.Tag = file; // The button keeps the path of its shortcut
                // GetButtonHeight wraps the text at this width, the same way Button.OnPaint draws
                // it.
                button.Size = new Size(width, Button.GetButtonHeight(button.Text, width));
                // All buttons share one context menu, and SourceControl tells which button it was
                // opened on.
                button.ContextMenuStrip = contextMenuStrip1;
                button.Click += new EventHandler(this.button_Click);
                flowLayoutPanel1.Controls.Add(button);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // The Tag holds the .lnk path, which Process.Start opens through the shell. Button
            // only closes a MenuForm parent, so this form closes itself.
            Process.Start((string)((Button)sender).Tag);
            this.Close();
        }

        private void pinToStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tile gets the shortcut path and no icon path, so its image comes from the .lnk
            // file. It is added to the menu panel at once and reaches the settings at the next
            // SaveTiles.
            Button button = (Button)contextMenuStrip1.SourceControl;
            TilesHelper.AddTile(new TileInfo() { name = button.Text, path = (string)button.Tag });
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // CycleForm does not reopen the menu after this, so the user clicks Start again.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The same 320 by 600 layout as the menu: the list of apps, and the back glyph at the place of the forward glyph.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.pinToStartToolStripMenuItem = new ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.SetRowSpan(this.flowLayoutPanel1, 2);
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(320, 600);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Segoe UI Symbol", 19.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(273, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 47);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(3);
            this.flowLayoutPanel1.Size = new Size(264, 594);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.pinToStartToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 26);
            // 
            // pinToStartToolStripMenuItem
            // 
            this.pinToStartToolStripMenuItem.Name = "pinToStartToolStripMenuItem";
            this.pinToStartToolStripMenuItem.Size = new Size(152, 22);
            this.pinToStartToolStripMenuItem.Text = "Pin to Start";
            this.pinToStartToolStripMenuItem.Click += new EventHandler(this.pinToStartToolStripMenuItem_Click);
            // 
            // AppForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 64, 80);
            this.ClientSize = new Size(320, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AppForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Apps";
            this.TopMost = true;
            this.Load += new EventHandler(this.AppForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    // This form shows the settings, one checkbox for every setting
    public class SettingsForm : Form
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private Button button1;

        /// <summary>
        /// Each checkbox mirrors one Settings field, in the same order as button1_Click writes them
        /// back, so closing without Save changes nothing.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
            this.Text = "NewStart " + Program.programVersion;
            checkBox1.Checked = SettingsHelper.settings.dpaddirections;
            checkBox2.Checked = SettingsHelper.settings.startinheritex;
            checkBox3.Checked = SettingsHelper.settings.multiTileClick;
            checkBox4.Checked = SettingsHelper.settings.TouchMode;
            checkBox5.Checked = SettingsHelper.settings.TouchModeEX;
            checkBox6.Checked = SettingsHelper.settings.ControllerMode;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SettingsHelper.settings.dpaddirections = checkBox1.Checked;
            SettingsHelper.settings.startinheritex = checkBox2.Checked;
            SettingsHelper.settings.multiTileClick = checkBox3.Checked;
            SettingsHelper.settings.TouchMode = checkBox4.Checked;
            SettingsHelper.settings.TouchModeEX = checkBox5.Checked;
            SettingsHelper.settings.ControllerMode = checkBox6.Checked;
            // The settings are written to disk at once instead of waiting for the menu to close.
            SettingsHelper.SaveSettings();
            this.Close();
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.checkBox1 = new CheckBox();
            this.checkBox2 = new CheckBox();
            this.checkBox3 = new CheckBox();
            this.checkBox4 = new CheckBox();
            this.checkBox5 = new CheckBox();
            this.checkBox6 = new CheckBox();
            this.button1 = new Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.checkBox1);
            this.flowLayoutPanel1.Controls.Add(this.checkBox2);
            this.flowLayoutPanel1.Controls.Add(this.checkBox3);
            this.flowLayoutPanel1.Controls.Add(this.checkBox4);
            this.flowLayoutPanel1.Controls.Add(this.checkBox5);
            this.flowLayoutPanel1.Controls.Add(this.checkBox6);
            this.flowLayoutPanel1.Controls.Add(this.button1);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(10);
            this.flowLayoutPanel1.Size = new Size(220, 220);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "dpaddirections";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "startinheritex";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "multiTileClick";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.TabIndex = 3;
            this.checkBox4.Text = "TouchMode";
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.TabIndex = 4;
            this.checkBox5.Text = "TouchModeEX";
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.TabIndex = 5;
            this.checkBox6.Text = "ControllerMode";
            // 
            // button1
            // 
            this.button1.AutoSize = false;
            this.button1.Name = "button1";
            this.button1.Size = new Size(150, 20);
            this.button1.TabIndex = 6;
            this.button1.Text = "Save";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 64, 80);
            this.ClientSize = new Size(220, 220);
            this.Controls.Add(this.flowLayoutPanel1);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    // This form changes the name, path and icon of a tile
    public class EditTile : Form
    {
        private Tile tile; // The tile that is being edited
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button button1;

        /// <summary>
        /// A null iconpath shows as an empty text box, so saving turns it into an empty string,
        /// which again means the image comes from path.
        /// </summary>
        public EditTile(Tile tile)
        {
            InitializeComponent();
            this.tile = tile;
            textBox1.Text = tile.Text;
            textBox2.Text = tile.path;
            textBox3.Text = tile.iconpath;
            this.Show(); // Nobody keeps the form, so it shows itself
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A tile without a path can not start anything, so the form stays open
            if (textBox2.Text == "")
                return;
            // If the icon file can't be loaded, FromFile throws after these three fields are
            // already changed, and neither save below runs.
            tile.Text = textBox1.Text;
            tile.path = textBox2.Text;
            tile.iconpath = textBox3.Text;
            // With no custom icon, the image comes from the target path, just like a new tile.
            if (tile.iconpath == "")
                tile.Image = ShortcutsHelper.GetIcon(tile.path);
            else
                tile.Image = Image.FromFile(tile.iconpath);
            // The edit is written to disk right away, since this form is not tied to the menu's
            // closing.
            CycleForm.menuForm.SaveTiles();
            SettingsHelper.SaveSettings();
            this.Close();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.button1 = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBox2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBox3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.button1, 1, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(5);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(320, 124);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Path";
            // 
            // textBox2
            // 
            this.textBox2.Dock = DockStyle.Fill;
            this.textBox2.Name = "textBox2";
            this.textBox2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Icon";
            // 
            // textBox3
            // 
            this.textBox3.Dock = DockStyle.Fill;
            this.textBox3.Name = "textBox3";
            this.textBox3.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.AutoSize = false;
            this.button1.Name = "button1";
            this.button1.Size = new Size(150, 20);
            this.button1.TabIndex = 6;
            this.button1.Text = "Save";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // EditTile
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 64, 80);
            this.ClientSize = new Size(320, 124);
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EditTile";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit Tile";
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
