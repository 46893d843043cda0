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
        private ToolStripMenuItem lockScreenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem newStartToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private IContainer components = null;

        public MenuForm()
        {
            InitializeComponent();
            // This equals WorkingArea.Height minus Height, which puts the panel just above a
            // bottom taskbar. With a 1080 screen, a 1040 working area and a height of 600, Top is
            // 440.
            this.Top = Screen.PrimaryScreen.Bounds.Height - (Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height) - this.Height;

            label2.Text = MetroHelper.CircledForwardIcon;
            label3.Text = MetroHelper.PowerIcon;

            this.MouseWheel += new MouseEventHandler(MenuForm_MouseWheel);
            // The click handler does nothing until MouseHelper.Enabled is set in Shown, and it is
            // cleared again in FormClosing.
            MouseHelper.MouseClick += new MouseEventHandler(DxHelper_MouseClick);
        }
        public void LoadTiles()
        {
            //Load folders
            try
            {
                // An exception from any tile ends the loop silently, so later tiles are not
                // loaded.
                foreach (TileInfo t in SettingsHelper.settings.tiles)
                {
                    TilesHelper.AddTile(t);
                }
            }
            catch
            { }
        }
        public void SaveTiles()
        {
            try
            {
                SettingsHelper.settings.tiles = new List<TileInfo>();
                // The foreach casts every child to Tile, so the panel must hold only Tile controls
                // or the saved list stops at the first other control.
                foreach (Tile t in flowLayoutPanel1.Controls)
                {
                    SettingsHelper.settings.tiles.Add(new TileInfo() { largetile = t.LargeTile, name = t.Text, path = t.path, icon = t.iconpath });
                }
            }
            catch
            { }
        }

        public void ReloadTiles()
        {
            try
            {
                // Saving first keeps the current order and sizes across Clear.
                SaveTiles();
                flowLayoutPanel1.Controls.Clear();
                LoadTiles();
            }
            catch
            { }
        }
        private void DxHelper_MouseClick(object sender, MouseEventArgs e) //A mouse click has been registered
        {
            // If we clicked outside the menu and the context menu is not visible, close everything
            if (PointsHelper.OutMenu(e.Location, this) && !(contextMenuStrip1.Visible))
            {
                // Invoke runs Close on the form's own thread, whichever thread raised the click.
                this.Invoke(new ThreadStart(this.Close));
            }
        }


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

        private void flowLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {
            Tile draggedTile = (Tile)e.Data.GetData(typeof(Tile));

            // Drag coordinates are in screen space and must be converted before hit testing.
            Point point = flowLayoutPanel1.PointToClient(new Point(e.X, e.Y));

            Control itemUnderMouse = flowLayoutPanel1.GetChildAtPoint(point);

            // Dropping on a gap gives no child and an index of -1, and SetChildIndex with -1 moves
            // the tile to the end.
            int index = flowLayoutPanel1.Controls.GetChildIndex(itemUnderMouse, false);

            flowLayoutPanel1.Controls.SetChildIndex(draggedTile, index);
            flowLayoutPanel1.Invalidate();

            TilesHelper.ReloadLayout();
        }

        private void flowLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            // Without an effect set here, DragDrop is never raised.
            e.Effect = DragDropEffects.Move;
        }

        public bool openAppForm = false;

        private void label2_Click(object sender, EventArgs e)
        {
            this.Close();
            // Close raises FormClosing before it returns, so those handlers still see this flag as
            // false.
            openAppForm = true;
        }

        private void MenuForm_Shown(object sender, EventArgs e)
        {
            MouseHelper.Enabled = true;
        }

        private void MenuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The click handler is disabled first, so a click during saving cannot invoke Close on
            // a closing form.
            MouseHelper.Enabled = false;
            // Tiles must be copied into the settings before the settings are written.
            SaveTiles();
            SettingsHelper.SaveSettings();
        }

        private void MenuForm_Load(object sender, EventArgs e)
        {
            CycleForm.a.back = this.BackColor;

            // Tiles are loaded only into an empty panel, so loading again does not duplicate them.
            if (flowLayoutPanel1.Controls.Count == 0)
                LoadTiles();
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            SaveTiles();
            CycleForm.Stop();
        }

        private void label3_MouseClick(object sender, MouseEventArgs e)
        {
            contextMenuStrip1.Show(Cursor.Position);
        }

        private void turnOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tiles and settings are saved before Windows is asked to shut down, because the
            // process may not outlive the request.
            SaveTiles();
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            PowerHelper.ExitWindows(RestartOptions.PowerOff, false);
        }

        private void rebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTiles();
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            PowerHelper.ExitWindows(RestartOptions.Reboot, false);
        }

        private void lockScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTiles();
            SettingsHelper.SaveSettings();
            MouseHelper.Dispose();
            PowerHelper.ExitWindows(RestartOptions.LogOff, false);
        }


        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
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
        /// The 320 by 600 layout has a stretching tile column and a fixed 50-pixel column for the
        /// forward and power glyphs. The form has no border and no taskbar entry, and it stays on
        /// top.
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
            this.lockScreenToolStripMenuItem = new ToolStripMenuItem();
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
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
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
            this.lockScreenToolStripMenuItem,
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
            // lockScreenToolStripMenuItem
            // 
            this.lockScreenToolStripMenuItem.Name = "lockScreenToolStripMenuItem";
            this.lockScreenToolStripMenuItem.Size = new Size(152, 22);
            this.lockScreenToolStripMenuItem.Text = "Log Off";
            this.lockScreenToolStripMenuItem.Click += new EventHandler(this.lockScreenToolStripMenuItem_Click);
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
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click_1);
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
        public string path; // This field contains the path to the executable where the shortcut refers to
        public string iconpath; // This field contains the custom icon path
        private Point lastMousePos;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;
        public ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem removeTileToolStripMenuItem;
        private ToolStripMenuItem largeTileToolStripMenuItem;
        private ToolStripMenuItem editTileToolStripMenuItem;
        private IContainer components = null;
        public static int defaultwidth = 123; // Default width of tiles
        /// <summary>
        /// With the default three-pixel margins on each side, two small tiles span 123 + 6 + 123 =
        /// 252, so a large tile lines up with two small ones.
        /// </summary>
        public static int largewidth = 252; // Width of large tile
        public bool mouseover = false; // This var is used to temporarily keep the mousestate of the mouse while it is hovering over the control

        public Tile()
        {
            InitializeComponent();
        }
        public Tile(bool largetile, string text, string path, string iconpath)
        {
            InitializeComponent();
            if (largetile)
                this.Width = largewidth;
            else
                this.Width = defaultwidth;
            label1.Text = text;
            // With no custom icon, the image comes from the target path.
            if (iconpath == null || iconpath == "")
                pictureBox1.Image = ShortcutsHelper.GetIcon(path);
            else
                pictureBox1.Image = Image.FromFile(iconpath);
            this.iconpath = iconpath;
            this.path = path;
            this.BackColor = Color.FromArgb(1, 74, 93);
        }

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
                // Any width other than defaultwidth reads as large.
                if (this.Width == defaultwidth)
                    return false;
                else
                    return true;
            }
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
            // The press position is kept in screen coordinates as the origin for the drag
            // threshold.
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

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Process.Start(path);
                ((MenuForm)this.ParentForm).Close();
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

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            Point current = Cursor.Position;
            // A drag starts only after moving 20 pixels on either axis with the left button held,
            // so a plain click still launches. A press at (100,100) with a move to (115,121)
            // starts one.
            if ((Math.Abs(current.X - lastMousePos.X) >= 20 || Math.Abs(current.Y - lastMousePos.Y) >= 20) && e.Button == MouseButtons.Left)
            {
                // The drag data is the tile itself, which DragDrop reads back by type Tile.
                CycleForm.m.flowLayoutPanel1.DoDragDrop(this, DragDropEffects.Move);
            }
        }

        private void removeTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TilesHelper.RemoveTile(this);
        }

        private void largeTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LargeTile = !this.LargeTile;
            // A width change alters the flow, so the layout is rebuilt.
            TilesHelper.ReloadLayout();
        }

        private void editTileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new EditTile(this);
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
}
