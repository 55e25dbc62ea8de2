using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Raltanex.WinFormsUtils
{
    /// <summary>
    /// TreeView control inherited with binding extensions..
    /// </summary>
    public class BindableTreeView : TreeView
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BindableTreeView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor with included components container class.
        /// </summary>
        public BindableTreeView(IContainer container)
        {
            // The control registers itself with the owning container, so disposing the container
            // also disposes this control.
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Method that selects node by tag value.
        /// </summary>
        public void SelectByTag(object tagObject)
        {
            // Search runs depth-first from the root nodes; if no tag matches, the current
            // selection is left unchanged.
            this.SelectByTag(tagObject, this.Nodes);

        }

        /// <summary>
        /// Method that selects node by tag value.
        /// </summary>
        private bool SelectByTag(object tagObject, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Tags are compared by reference with ==, so an equal but different instance (or a
                // boxed value type) never matches.
                if (node.Tag == tagObject)
                {
                    this.SelectedNode = node;
                    // The first match wins; the levels above stop scanning too.
                    return true;
                }
               
                // search in child nodes
                if (SelectByTag(tagObject, node.Nodes))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Bind nodes by instance data source with childCollection property and display member property name
        /// </summary>
        public void DataBind(object dataSource, string childCollectionProperty,string displayMember,Action<TreeNode> nodeAction)
        {            
            // Properties are resolved once from the root's runtime type and reused for every
            // child, so all nodes in the hierarchy must expose the same two properties. An unknown
            // name yields null and fails on first use.
            var type = dataSource.GetType();
            var childCollectionProp = type.GetProperty(childCollectionProperty);
            var displayPropInfo = type.GetProperty(displayMember);

            BindCollection(this.Nodes, dataSource, childCollectionProp, displayPropInfo, nodeAction);
        }

        /// <summary>
        /// Bind nodes by instance data starts from node collection.
        /// </summary>
        private void BindCollection(TreeNodeCollection parrentCollection, object rootInstance, System.Reflection.PropertyInfo childCollectionPropInfo,
            System.Reflection.PropertyInfo displayPropInfo, Action<TreeNode> nodeAction)
        {
            // root instance properties
            var childInstancesCollection = (System.Collections.ICollection)childCollectionPropInfo.GetValue(rootInstance, null);
            // A null display value gives an empty text.
            var displayText = Convert.ToString(displayPropInfo.GetValue(rootInstance, null));

            // here create root instance node and set as tag to create tree structure
            var instanceCurrentNode = parrentCollection.Add(displayText);
            // The tag holds the source object itself, which is what SelectByTag matches against by
            // reference.
            instanceCurrentNode.Tag = rootInstance;

            // nodeAction runs before the children are added, so the node it sees has no child
            // nodes yet. It must not be null.
            nodeAction(instanceCurrentNode); // perform additional updates to node data

            // bind child instances by current node..
            foreach (var child in childInstancesCollection)
            {
                // Recursion has no cycle guard; an object that appears among its own descendants
                // recurses until the stack overflows.
                this.BindCollection(instanceCurrentNode.Nodes, child, childCollectionPropInfo, displayPropInfo, nodeAction);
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
