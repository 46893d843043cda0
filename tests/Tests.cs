/*
 * xUnit tests that drive the start-menu program's forms and helpers from outside, reaching private
 * fields and event handlers by name through reflection and sending window messages straight to
 * WndProc. The static constructor builds the program once, and CycleForm.menuForm's tile panel is
 * the shared state that each tile test first empties through Tiles. Several tests save and reload
 * settings from disk, and one writes files into the current user's Start Menu Programs folder, so
 * tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewStart;
using SerialKILLER;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NewStart.Tests
{
    // The forms are made as the program makes them: one CycleForm, which makes the menu (CycleForm.menuForm) and the apps list (CycleForm.appForm).
    public class Tests
    {
        /// <summary>
        /// Path of the program's assembly: a file that exists, used as every test tile's path and
        /// copied as the content of fake shortcuts.
        /// </summary>
        static readonly string Exe = typeof(CycleForm).Assembly.Location;
        /// <summary>
        /// A second existing path, from the serializer's assembly, so an edited tile's path can be
        /// told apart from Exe.
        /// </summary>
        static readonly string Other = typeof(Manager<>).Assembly.Location;

        /// <summary>
        /// BootStrap runs before the CycleForm is built. The new instance is not kept, since tests
        /// reach the forms only through CycleForm's static fields.
        /// </summary>
        static Tests()
        {
            BootStrapHelper.BootStrap();
            new CycleForm();
        }

        static FlowLayoutPanel Panel { get { return CycleForm.menuForm.flowLayoutPanel1; } }

        /// <summary>
        /// GetField returns null for a wrong name, giving a NullReferenceException. A wrong T gives
        /// an InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a non-public instance handler with a null sender and the given args, or
        /// EventArgs.Empty when none are passed.
        /// </summary>
        static void Raise(object o, string handler, EventArgs e = null)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// Reading control.Handle creates the window if needed. Invoke dispatches virtually, so a
        /// control's own WndProc override receives the message. wParam is always zero.
        /// </summary>
        static void Send(Control control, int message, IntPtr lParam = default(IntPtr))
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { Message.Create(control.Handle, message, IntPtr.Zero, lParam) });
        }

        /// <summary>
        /// Index 0 is removed each time because every removal shrinks the collection. Tiles() with
        /// no names only empties the panel. The result is in panel order.
        /// </summary>
        static List<Tile> Tiles(params string[] names)
        {
            while (Panel.Controls.Count > 0)
                TilesHelper.RemoveTile((Tile)Panel.Controls[0]);
            foreach (string name in names)
                TilesHelper.AddTile(new TileInfo() { name = name, path = Exe });
            return Panel.Controls.Cast<Tile>().ToList();
        }

        [Fact]
        public void AButtonRaisesClickOnceForTheLeftButtonOnly()
        {
            Button button = new Button();
            int clicks = 0;
            button.Click += delegate { clicks++; };
            foreach (int down in new[] { 0x201, 0x204 }) // WM_LBUTTONDOWN, WM_RBUTTONDOWN; the up message follows each
            {
                Send(button, down);
                // down + 1 is the matching up message: 0x202 for the left button and 0x205 for the
                // right.
                Send(button, down + 1);
            }
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void SettingsAndTilesAreKeptAcrossSaveAndLoad()
        {
            Tiles("one", "two")[0].LargeTile = true;
            SettingsHelper.settings.ControllerMode = false;
            CycleForm.menuForm.SaveTiles();
            SettingsHelper.SaveSettings();

            // A fresh Settings means every value checked below must come from the saved file.
            SettingsHelper.settings = new Settings();
            SettingsHelper.LoadSettings();

            Assert.False(SettingsHelper.settings.ControllerMode);
            Assert.Equal(new[] { "one", "two" }, SettingsHelper.settings.tiles.Select(t => t.name));
            Assert.Equal(new[] { true, false }, SettingsHelper.settings.tiles.Select(t => t.largetile));

            // A tile that can't be loaded, here for a missing icon, leaves the tiles after it loaded
            Tiles();
            // The bad entry goes first, so the check shows that loading goes on past it.
            SettingsHelper.settings.tiles.Insert(0, new TileInfo() { name = "gone", path = Exe, icon = "missing.png" });
            CycleForm.menuForm.LoadTiles();
            Assert.Equal(new[] { "one", "two" }, Panel.Controls.Cast<Tile>().Select(t => t.Text));
        }

        [Fact]
        public void XmlSaveLoadsBackAndAFailedSaveThrows()
        {
            string file = Path.GetTempFileName();
            Settings settings = new Settings() { TouchMode = false };
            settings.tiles.Add(new TileInfo() { name = "one", path = "a.exe" });

            new Manager<Settings>(SerializerType.Xml).Save(settings, file);
            Settings loaded = new Manager<Settings>(SerializerType.Xml).Load(file);

            Assert.False(loaded.TouchMode);
            Assert.Equal("a.exe", loaded.tiles.Single().path);
            // A folder can't be written as a file
            Assert.Throws<UnauthorizedAccessException>(() => new Manager<Settings>(SerializerType.Binary).Save(settings, Path.GetTempPath()));
        }

        [Fact]
        public void RemoveAndLargeTileKeepTheOtherTilesTheirOrderAndSizes()
        {
            List<Tile> tiles = Tiles("a", "b", "c");
            // Both handlers belong to the tile's own context menu. Removing tile "b" disposes it,
            // though the list still holds its reference.
            Raise(tiles[1], "removeTileToolStripMenuItem_Click");
            Raise(tiles[2], "largeTileToolStripMenuItem_Click");

            Assert.True(tiles[1].IsDisposed);
            Assert.Equal(new[] { "a", "c" }, Panel.Controls.Cast<Tile>().Select(t => t.Text));
            // "c" keeps the large flag set on it after "b" was removed.
            Assert.Equal(new[] { false, true }, Panel.Controls.Cast<Tile>().Select(t => t.LargeTile));
        }

        [Fact]
        public void DroppingATileOnAnotherMovesItThere()
        {
            List<Tile> tiles = Tiles("a", "b", "c");
            // DragEventArgs carries screen coordinates, so a point 10 pixels inside the first tile
            // is converted from panel coordinates.
            Point target = Panel.PointToScreen(new Point(tiles[0].Left + 10, tiles[0].Top + 10));

            Raise(CycleForm.menuForm, "flowLayoutPanel1_DragDrop", new DragEventArgs(new DataObject(tiles[2]), 0, target.X, target.Y, DragDropEffects.Move, DragDropEffects.Move));

            // Dropping "c" onto "a" puts it at a's index, shifting "a" and "b" down one.
            Assert.Equal(new[] { "c", "a", "b" }, Panel.Controls.Cast<Tile>().Select(t => t.Text));
        }

        [Fact]
        public void MoveTilesStopsAtBothEnds()
        {
            Tile first = Tiles("a")[0];
            int home = first.Top;
            AnimationHelper.MoveTiles(Panel, -50, false);
            Assert.Equal(home, first.Top); // All tiles fit, so nothing moves

            // The test takes 14 tiles to be more than the panel can show, so scrolling becomes
            // possible.
            first = Tiles(Enumerable.Range(0, 14).Select(i => "t" + i).ToArray())[0];
            Tile last = (Tile)Panel.Controls[13];
            AnimationHelper.MoveTiles(Panel, 50, false);
            Assert.Equal(home, first.Top);

            // Twenty steps of 50 pixels each come to 1000 pixels, enough to reach the end. There
            // the last tile's bottom rests on the panel's bottom edge.
            for (int i = 0; i < 20; i++)
                AnimationHelper.MoveTiles(Panel, -50, false);
            Assert.Equal(Panel.ClientSize.Height, last.Bottom);

            // The same loop with the last argument true must come back to the starting top.
            for (int i = 0; i < 20; i++)
                AnimationHelper.MoveTiles(Panel, 50, true);
            Assert.Equal(home, first.Top);
        }

        [Fact]
        public void EditTileAppliesItsValuesAndRefusesAnEmptyPath()
        {
            Tile tile = Tiles("old")[0];
            EditTile form = new EditTile(tile);

            // textBox2 holds the path and textBox1 the name, going by the values checked below.
            Field<TextBox>(form, "textBox2").Text = "";
            Raise(form, "button1_Click");
            // The refused edit leaves the form open and the tile's path unchanged.
            Assert.True(form.Visible);
            Assert.Equal(Exe, tile.path);

            Field<TextBox>(form, "textBox1").Text = "new";
            Field<TextBox>(form, "textBox2").Text = Other;
            Raise(form, "button1_Click");
            Assert.True(form.IsDisposed);
            Assert.Equal("new", tile.Text);
            Assert.Equal(Other, tile.path);
            // Reloading from disk shows the accepted edit was also saved.
            SettingsHelper.LoadSettings();
            Assert.Equal("new", SettingsHelper.settings.tiles.Single().name);
        }

        [Fact]
        public void AClickOutsideClosesTheMenuButNotWhileThePowerMenuIsOpen()
        {
            // A separate MenuForm, so disposing it leaves CycleForm.menuForm usable by the other
            // tests.
            MenuForm menu = new MenuForm();
            menu.Show();
            ContextMenuStrip power = Field<ContextMenuStrip>(menu, "contextMenuStrip1");
            MouseEventArgs inside = new MouseEventArgs(MouseButtons.Left, 1, menu.Left + 10, menu.Top + 10, 0);
            MouseEventArgs outside = new MouseEventArgs(MouseButtons.Left, 1, menu.Right + 10, menu.Top + 10, 0);

            // While the power menu is open, an outside click must not close the form.
            power.Show(menu, Point.Empty);
            Raise(menu, "MouseHelper_MouseClick", outside);
            Assert.False(menu.IsDisposed);
            power.Close();
            Raise(menu, "MouseHelper_MouseClick", inside);
            Assert.False(menu.IsDisposed);
            Raise(menu, "MouseHelper_MouseClick", outside);
            Assert.True(menu.IsDisposed);
        }

        [Fact]
        public void TheAppListHoldsTheShortcutsAndPinToStartMakesATile()
        {
            // Real files are written under the roaming AppData Start Menu Programs folder. They
            // are overwritten on each run and not removed.
            string programs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Windows", "Start Menu", "Programs");
            Directory.CreateDirectory(Path.Combine(programs, "Tools"));
            // The copies are not real shortcuts. Only the .lnk extension matters for the list, and
            // "c.txt" must not appear. "a" sits in a subfolder yet is listed before "b".
            File.Copy(Exe, Path.Combine(programs, "b.lnk"), true);
            File.Copy(Exe, Path.Combine(programs, "Tools", "a.lnk"), true);
            File.Copy(Exe, Path.Combine(programs, "c.txt"), true);
            // Emptying the panel first means pinning must produce exactly one tile.
            Tiles();

            CycleForm.appForm.Show();
            FlowLayoutPanel list = Field<FlowLayoutPanel>(CycleForm.appForm, "flowLayoutPanel1");
            Assert.Equal(new[] { "a", "b" }, list.Controls.Cast<Control>().Select(c => c.Text));
            // A right-click reaches the app's button as WM_CONTEXTMENU, which opens its menu
            Control app = list.Controls[0];
            Point p = app.PointToScreen(Point.Empty);
            // lParam packs the screen point with y in the high 16 bits and x in the low 16. For
            // example, (100, 200) becomes 0x00C80064.
            Send(app, 0x7B, (IntPtr)((p.Y << 16) | p.X));
            Field<ContextMenuStrip>(CycleForm.appForm, "contextMenuStrip1").Items[0].PerformClick();
            CycleForm.appForm.Hide();

            Tile tile = Panel.Controls.Cast<Tile>().Single();
            Assert.Equal("a", tile.Text);
            // The pinned tile points at the shortcut's full path, including its subfolder.
            Assert.Equal(Path.Combine(programs, "Tools", "a.lnk"), tile.path);
        }

        [Fact]
        public void SettingsFormSaveKeepsAChange()
        {
            // Starting from false means a true after the reload can only come from the form's
            // save.
            SettingsHelper.settings.startinheritex = false;
            SettingsForm form = new SettingsForm();
            Field<CheckBox>(form, "checkBox2").Checked = true;
            Raise(form, "button1_Click");

            // Replacing the settings object forces the value to come from the saved file.
            SettingsHelper.settings = new Settings();
            SettingsHelper.LoadSettings();
            Assert.True(SettingsHelper.settings.startinheritex);
        }
    }
}
