using System.Drawing;
using System.Windows.Forms;

namespace Computers
{
    /// <summary>
    /// Tree whose check boxes have three states, kept in StateImageIndex: 0 unchecked, 1 some
    /// children checked, 2 checked. A click on a node's check box toggles the node with its
    /// children and updates its parents.
    /// </summary>
    public class TreeStateTreeView : TreeView
    {
        public TreeStateTreeView()
        {
            StateImageList = new ImageList();
            for (int state = 0; state < 3; state++)
            {
                Bitmap image = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    if (state == 1)
                        ControlPaint.DrawMixedCheckBox(graphics, 2, 2, 13, 13, ButtonState.Checked | ButtonState.Flat);
                    else
                        ControlPaint.DrawCheckBox(graphics, 2, 2, 13, 13, state == 2 ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                }
                StateImageList.Images.Add(image);
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (HitTest(e.Location).Location == TreeViewHitTestLocations.StateImage)
            {
                SetNodeCheckImage(e.Node, e.Node.StateImageIndex == 2 ? 0 : 2);
                if (e.Node.Parent != null)
                    UpdateNodeCheckImage(e.Node.Parent);
            }
        }

        private void SetNodeCheckImage(TreeNode node, int state)
        {
            node.StateImageIndex = state;
            foreach (TreeNode child in node.Nodes)
                SetNodeCheckImage(child, state);
        }

        /// <summary>
        /// Sets the node's state from its children, then its parents' states.
        /// </summary>
        public void UpdateNodeCheckImage(TreeNode node)
        {
            int checkedChildren = 0;
            bool someChecked = false;
            foreach (TreeNode child in node.Nodes)
            {
                if (child.StateImageIndex == 2)
                    checkedChildren++;
                if (child.StateImageIndex > 0)
                    someChecked = true;
            }
            node.StateImageIndex = checkedChildren == node.Nodes.Count ? 2 : (someChecked ? 1 : 0);
            if (node.Parent != null)
                UpdateNodeCheckImage(node.Parent);
        }
    }
}
