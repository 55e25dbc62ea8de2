/*
 * A ListBox that is filled by dropping files on it or by calling AddItem, and that wraps each item
 * in a ComboItem. After every change, each item's display text is renumbered. AddItem and RemoveAt
 * keep the numbering and the ItemsChanged event in step, and both the drop handler and the
 * Delete-key handler go through them. AcceptedFiles filters dropped files by extension, and
 * AcceptedFilesMaximum caps the count.
 */
using System;
using System.Windows.Forms;
using Raltanex.Utils;
using System.IO;
using System.Linq;

namespace Raltanex.WinFormsUtils.Controls
{
    public class AdvancedListBox : ListBox
    {
        #region [ Variáveis ]

        /// <summary>
        /// Set on the first add that the cap refuses; nothing in this class clears it, so the
        /// notice is shown once per control.
        /// </summary>
        private bool acceptedFilesMaximumExceeded = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised after each successful AddItem and each RemoveAt.
        /// </summary>
        private EventHandler itemsChanged;
        public event EventHandler ItemsChanged
        {
            add
            {
                itemsChanged += value;
            }
            remove
            {
                itemsChanged -= value;
            }
        }
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Semicolon-separated extensions that include the dot, matched without regard to case
        /// against Path.GetExtension; for example ".txt;.csv" accepts "a.TXT". Null or empty
        /// accepts any file.
        /// </summary>
        private string acceptedFiles;
        public string AcceptedFiles
        {
            get { return acceptedFiles; }
            set { acceptedFiles = value; }
        }

        private int acceptedFilesMaximum = 100;
        /// <summary>
        /// AddItem refuses new items once Items.Count equals this value; DefaultValue keeps the
        /// designer from serializing 100.
        /// </summary>
        [System.ComponentModel.DefaultValue(100)]
        public int AcceptedFilesMaximum
        {
            get { return acceptedFilesMaximum; }
            set { acceptedFilesMaximum = value; }
        }
        #endregion

        #region [ Construtor ]

        public AdvancedListBox()
        {
            InitializeComponent();
            MyInit();
        }

        public AdvancedListBox(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            MyInit();
        }

        #endregion

        /// <summary>
        /// Runs right after InitializeComponent, before acceptedFiles has been set, so it normally
        /// stores an empty string, which DragDrop reads as accepting any file.
        /// </summary>
        void MyInit()
        {
            if (!String.IsNullOrEmpty(acceptedFiles))
                AllowDrop = true;
            else
                AcceptedFiles = string.Empty;
        }

        #region [ AddItem ]

        public void AddItem(object item)
        {
            if (Items.Count == acceptedFilesMaximum)
            {
                if (!acceptedFilesMaximumExceeded)
                {
                    MessageBoxUtils.InfoOkFormat("Maximum number of list items is {0}", acceptedFilesMaximum);
                    acceptedFilesMaximumExceeded = true;
                }
            }
            else
            {
                Items.Add(new ComboItem(item, item));
                EnumerateItems();

                if (itemsChanged != null)
                    itemsChanged(this, new EventArgs());
            }
        }
        #endregion

        #region [ RemoveAt ]

        public void RemoveAt(int index)
        {
            Items.RemoveAt(index);
            EnumerateItems();

            if (itemsChanged != null)
                itemsChanged(this, new EventArgs());
        }
        #endregion

        #region [ EnumerateItems ]

        void EnumerateItems()
        {
            // Every item must be a ComboItem or the cast throws; numbering is 1-based and
            // zero-padded to four digits, so item index 0 reads "0001:  " followed by its Value.
            for (int i = 0; i < Items.Count; i++)
            {
                ((ComboItem)Items[i]).Text = string.Format(@"{0:d4}:  {1}", (i + 1), ((ComboItem)Items[i]).Value);
            }

            // Makes the list redraw the rewritten Text values.
            RefreshItems();
        }
        #endregion


        #region [ Eventos ]

        void AdvancedListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (SelectedIndices.Count > 0)
                {
                    // Walks the selection from the highest index down, so each removal leaves the
                    // lower selected indices still pointing at the same items.
                    for (int i = SelectedIndices.Count - 1; i >= 0; i--)
                    {
                        RemoveAt(SelectedIndices[i]);
                    }
                }
            }
        }

        void AdvancedListBox_DragDrop(object sender, DragEventArgs e)
        {
            string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            if (filenames != null)
            {
                foreach (string file in filenames)
                {
                    // With no filter, any file not already listed is added; with a filter, files
                    // without an extension are rejected.
                    if (string.IsNullOrEmpty(AcceptedFiles) && !Items.Contains(file))
                        AddItem(file);
                    else if (!Items.Contains(file) && Path.GetExtension(file) != string.Empty && AcceptedFiles.ToUpper().Split(';').Contains(Path.GetExtension(file).ToUpper()))
                        AddItem(file);
                }
            }
        }

        /// <summary>
        /// Lets every drag in; the filtering happens only on drop.
        /// </summary>
        void AdvancedListBox_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region [ Código gerado pelo Visual Studio ]

        /// <summary>
        /// Enables dropping and wires up the drag and key handlers above, so those handlers only
        /// work after a constructor has called this.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdvancedListBox
            // 
            this.AllowDrop = true;
            this.ItemHeight = 16;
            this.Size = new System.Drawing.Size(120, 84);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.AdvancedListBox_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.AdvancedListBox_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AdvancedListBox_KeyDown);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
