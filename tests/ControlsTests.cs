/*
 * Tests the list box, tree view, tab control and ControlUtils helpers. Each test builds a control
 * in memory without a window, drives it through public calls or through Ui, and checks the shown
 * texts, the selection, the layout or the returned values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Raltanex.WinFormsUtils;
using Raltanex.WinFormsUtils.Controls;
using Xunit;

namespace Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Reads the items as they are shown, so the assertions also see the numbering prefix, as
        /// in "0001:  a.txt".
        /// </summary>
        static string[] Texts(ListBox list)
        {
            return list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// Wraps the paths in a file-drop data object, the format that dragging files from a file
        /// manager delivers, and passes it to Ui.Raise with the handler name OnDragDrop.
        /// </summary>
        static void Drop(AdvancedListBox list, params string[] files)
        {
            var data = new DataObject(DataFormats.FileDrop, files);
            Ui.Raise(list, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        [Fact]
        public void ListBoxNumbersItemsAndRenumbersAfterRemoval()
        {
            var list = new AdvancedListBox();
            var changes = 0;
            list.ItemsChanged += (s, e) => changes++;

            list.AddItem("a.txt");
            list.AddItem("b.txt");
            list.AddItem("c.txt");
            Assert.Equal(new[] { "0001:  a.txt", "0002:  b.txt", "0003:  c.txt" }, Texts(list));

            // Removing the first item renumbers the rest from 0001, so the prefix follows the
            // position and not the order in which items were added.
            list.RemoveAt(0);
            Assert.Equal(new[] { "0001:  b.txt", "0002:  c.txt" }, Texts(list));
            // Three additions and one removal each raise ItemsChanged once, which makes 4.
            Assert.Equal(4, changes);
        }

        [Fact]
        public void ListBoxDeleteKeyRemovesTheSelectedItems()
        {
            // MultiExtended allows two items to be selected at once, so Delete is tested against a
            // multiple selection.
            var list = new AdvancedListBox { SelectionMode = SelectionMode.MultiExtended };
            foreach (var file in new[] { "a", "b", "c", "d" })
                list.AddItem(file);
            list.SetSelected(0, true);
            list.SetSelected(2, true);

            Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));

            // Items 0 and 2 (a and c) are removed, and b and d are renumbered as 0001 and 0002.
            Assert.Equal(new[] { "0001:  b", "0002:  d" }, Texts(list));
        }

        [Fact]
        public void ListBoxDropAcceptsListedExtensionsOnceEach()
        {
            // AcceptedFiles lists extensions separated by semicolons.
            var list = new AdvancedListBox { AcceptedFiles = ".txt;.csv" };

            // Of these five paths only a.txt and b.CSV are expected: the match ignores case, c.doc
            // and noext are refused, and the second a.txt is a duplicate; the second drop of b.CSV
            // adds nothing either.
            Drop(list, "/in/a.txt", "/in/b.CSV", "/in/c.doc", "/in/noext", "/in/a.txt");
            Drop(list, "/in/b.CSV");

            Assert.Equal(new[] { "0001:  /in/a.txt", "0002:  /in/b.CSV" }, Texts(list));

            // With no AcceptedFiles set, files of any extension pass, but the duplicate noext is
            // still refused, which leaves 2 items.
            var any = new AdvancedListBox();
            Drop(any, "/in/c.doc", "/in/noext", "/in/noext");
            Assert.Equal(2, any.Items.Count);
        }

        [Fact]
        public void ListBoxStopsAtItsMaximumWithANotice()
        {
            // With a maximum of 1 and one item already present, both further additions go over the
            // limit; each is answered with OK, the result named unanswered must be empty, and only
            // a remains.
            var list = new AdvancedListBox { AcceptedFilesMaximum = 1 };
            list.AddItem("a");
            var unanswered = Ui.Answer(() =>
            {
                list.AddItem("b");
                list.AddItem("c");
            }, "OK");

            Assert.Empty(unanswered);
            Assert.Equal(new[] { "0001:  a" }, Texts(list));
        }

        /// <summary>
        /// Minimal hierarchy for binding: Name gives the node text and Children gives the child
        /// list.
        /// </summary>
        class Folder
        {
            public string Name { get; set; }
            public List<Folder> Children { get; set; }

            public Folder(string name, params Folder[] children)
            {
                Name = name;
                Children = children.ToList();
            }
        }

        [Fact]
        public void TreeViewBindsHierarchyAndSelectsByTag()
        {
            var leaf = new Folder("leaf");
            var root = new Folder("root", new Folder("a", leaf), new Folder("b"));
            var tree = new BindableTreeView();
            var visited = new List<string>();

            // The callback receives the nodes in depth-first pre-order (root, a, leaf, b), and
            // each node's Tag holds the bound object itself.
            tree.DataBind(root, "Children", "Name", node => visited.Add(node.Text));

            Assert.Equal(new[] { "root", "a", "leaf", "b" }, visited);
            Assert.Equal("leaf", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.Same(leaf, tree.Nodes[0].Nodes[0].Nodes[0].Tag);

            tree.SelectByTag(leaf);
            Assert.Equal("leaf", tree.SelectedNode.Text);

            // Folder keeps reference equality, so this new instance is a different object from
            // leaf, yet the selection is still expected to read leaf.
            tree.SelectByTag(new Folder("leaf"));
            Assert.Equal("leaf", tree.SelectedNode.Text);
        }

        [Fact]
        public void TabControlGivesPagesTheWholeAreaWhenTabsAreHidden()
        {
            var tabs = new HideableTabControl { Size = new Size(200, 100) };
            tabs.TabPages.Add("page");

            // While the tabs are shown, the display rectangle leaves out the tab strip; hiding
            // them must give the pages the whole 200 by 100 area.
            Assert.NotEqual(new Rectangle(0, 0, 200, 100), tabs.DisplayRectangle);
            tabs.HideTabItems = true;
            Assert.Equal(new Rectangle(0, 0, 200, 100), tabs.DisplayRectangle);
        }

        [Fact]
        public void ControlUtilsFindAndCheckRadiosAmongDirectChildren()
        {
            var panel = new Panel();
            // The tags have different types, int 1 and string "2", to test how tags are compared.
            var low = new RadioButton { Tag = 1 };
            var high = new RadioButton { Tag = "2" };
            panel.Controls.Add(low);
            panel.Controls.Add(high);

            // No radio button is checked yet, and GetCheckedRadio throws InvalidOperationException
            // instead of returning null.
            Assert.Throws<System.InvalidOperationException>(() => ControlUtils.GetCheckedRadio(panel));

            // The string "1" matches the int Tag 1, so with true as the last argument the match
            // works across types.
            Assert.True(ControlUtils.SetCheckedRadioByTag(panel, "1", true));
            Assert.Same(low, ControlUtils.GetCheckedRadio(panel));

            // With false as the last argument, an equal but separate string "2" does not match,
            // while high's own Tag object does two lines below; 3 matches no tag at all.
            Assert.False(ControlUtils.SetCheckedRadioByTag(panel, new string('2', 1), false));
            Assert.False(ControlUtils.SetCheckedRadioByTag(panel, 3, true));
            Assert.True(ControlUtils.SetCheckedRadioByTag(panel, high.Tag, false));
            Assert.Same(high, ControlUtils.GetCheckedRadio(panel));
        }

        [Fact]
        public void ControlUtilsCollectsTheNonEmptyCellsOfAColumn()
        {
            // Turning off AllowUserToAddRows keeps the trailing new-row placeholder out of the
            // rows.
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("a", "a");
            grid.Columns.Add("b", "b");
            grid.Rows.Add("x", "1");
            grid.Rows.Add("", "2");
            grid.Rows.Add(null, "3");
            grid.Rows.Add("y", "4");

            // Empty and null cells in column 0 are skipped, which leaves x and y in row order.
            Assert.Equal(new[] { "x", "y" }, ControlUtils.GetStringListFromGrid(grid, 0));
        }
    }
}
