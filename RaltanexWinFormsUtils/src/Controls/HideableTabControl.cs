using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Raltanex.WinFormsUtils.Controls
{    
    /// <summary>
    /// Tab control with hidden tab items.
    /// </summary>
    public class HideableTabControl : TabControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// HideTabItem property.
        /// </summary>
        public bool HideTabItems
        {
            get { return hideTabItems; }
            // The setter does not force a relayout, so changing this after pages are laid out may
            // need a manual refresh.
            set { hideTabItems = value; }
        } private bool hideTabItems = false;

        /// <summary>
        /// Constructor,following pattern of VS designer.
        /// </summary>
        public HideableTabControl()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Constructor,following pattern of VS designer.
        /// </summary>
        public HideableTabControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Override of Display rectangle property.Clients get empty rectangle but whole area canvas.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                // When hidden, pages fill the whole control, so the header strip is covered by
                // page content instead of being reserved.
                if (this.HideTabItems)
                    return new Rectangle(0, 0, this.Width, this.Height);
                else
                    return base.DisplayRectangle;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
