// Stand-in for the console's page and navigation controls (GfiAppFramework.UI): plain Windows
// Forms controls with the members the Computers page uses.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GfiAppFramework.UI
{
    /// <summary>
    /// A page of the console: a navigation column on the left (navigationControl, holding
    /// panelPlaceHolder), a splitter and the page content; the derived page lays them out.
    /// </summary>
    public class PageControl : UserControl
    {
        protected Panel navigationControl = new Panel();
        protected Panel panelPlaceHolder = new Panel();
        protected Splitter splitter = new Splitter();
        protected Panel panelPageContent = new Panel();

        public PageControl()
        {
            navigationControl.Controls.Add(panelPlaceHolder);
            Controls.Add(panelPageContent);
            Controls.Add(splitter);
            Controls.Add(navigationControl);
        }

        public AppFramework Framework { get; internal set; }

        public string ID { get; internal set; }

        public virtual void OnSelect()
        {
        }

        public virtual void OnClose()
        {
        }

        public virtual object OnRequest(string senderId, string method, params object[] list)
        {
            return null;
        }
    }

    /// <summary>
    /// A titled tree.
    /// </summary>
    public class TreeNavigationPanel : UserControl
    {
        private readonly Label title = new Label();
        private readonly TreeView tree = new TreeView();

        public TreeNavigationPanel()
        {
            title.Dock = DockStyle.Top;
            title.Font = new Font(Font, FontStyle.Bold);
            tree.Dock = DockStyle.Fill;
            tree.BorderStyle = BorderStyle.None;
            tree.HideSelection = false;
            Controls.Add(tree);
            Controls.Add(title);
        }

        public string Title { get { return title.Text; } set { title.Text = value; } }
        public NodeCollection Nodes { get { return new NodeCollection(tree.Nodes); } }
        public TreeNode SelectedNode { get { return tree.SelectedNode; } set { tree.SelectedNode = value; } }
        public ImageList Images { get { return tree.ImageList; } set { tree.ImageList = value; } }
        public bool LabelEdit { get { return tree.LabelEdit; } set { tree.LabelEdit = value; } }
        public bool HotTracking { get { return tree.HotTracking; } set { tree.HotTracking = value; } }
        public bool ShowLines { get { return tree.ShowLines; } set { tree.ShowLines = value; } }
        public bool ShowRootLines { get { return tree.ShowRootLines; } set { tree.ShowRootLines = value; } }
        public IComparer NodeSorter { get { return tree.TreeViewNodeSorter; } set { tree.TreeViewNodeSorter = value; } }
        public ContextMenuStrip TreeContextMenu { get { return tree.ContextMenuStrip; } set { tree.ContextMenuStrip = value; } }

        public event TreeViewEventHandler AfterSelect { add { tree.AfterSelect += value; } remove { tree.AfterSelect -= value; } }
        public event TreeViewEventHandler AfterExpand { add { tree.AfterExpand += value; } remove { tree.AfterExpand -= value; } }
        public event TreeViewEventHandler AfterCollapse { add { tree.AfterCollapse += value; } remove { tree.AfterCollapse -= value; } }
        public event NodeLabelEditEventHandler BeforeLabelEdit { add { tree.BeforeLabelEdit += value; } remove { tree.BeforeLabelEdit -= value; } }
        public event NodeLabelEditEventHandler AfterLabelEdit { add { tree.AfterLabelEdit += value; } remove { tree.AfterLabelEdit -= value; } }
        public event KeyEventHandler TreeKeyDown { add { tree.KeyDown += value; } remove { tree.KeyDown -= value; } }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            tree.Focus();
        }

        /// <summary>
        /// Sizes the panel to its visible nodes, between min and max pixels high.
        /// </summary>
        public void AutoResize(int min, int max)
        {
            int rows = 0;
            for (TreeNode node = tree.Nodes.Count > 0 ? tree.Nodes[0] : null; node != null; node = node.NextVisibleNode)
                rows++;
            Height = Math.Max(min, Math.Min(max, title.Height + (rows + 1) * tree.ItemHeight));
        }
    }

    /// <summary>
    /// The top nodes of a TreeNavigationPanel. Remove takes a node out of the tree wherever it
    /// is, as Windows Forms does on Windows.
    /// </summary>
    public class NodeCollection
    {
        private readonly TreeNodeCollection nodes;

        internal NodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public int Count { get { return nodes.Count; } }
        public TreeNode this[int index] { get { return nodes[index]; } }

        public int Add(TreeNode node)
        {
            return nodes.Add(node);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public void Remove(TreeNode node)
        {
            node.Remove();
        }
    }

    /// <summary>
    /// A titled column of action links.
    /// </summary>
    public class ActionsNavigationPanel : UserControl
    {
        protected readonly Label title = new Label();
        private readonly FlowLayoutPanel links = new FlowLayoutPanel();

        public ActionsNavigationPanel()
        {
            title.Dock = DockStyle.Top;
            title.Font = new Font(Font, FontStyle.Bold);
            links.Dock = DockStyle.Fill;
            links.FlowDirection = FlowDirection.TopDown;
            links.WrapContents = false;
            Controls.Add(links);
            Controls.Add(title);
        }

        public string Title { get { return title.Text; } set { title.Text = value; } }

        public Control.ControlCollection ActionsList { get { return links.Controls; } }
    }

    public class ActionLinkLabel : LinkLabel
    {
        private bool startsGroup;

        public ActionLinkLabel()
        {
            AutoSize = true;
            Margin = new Padding(8, 1, 3, 1);
        }

        /// <summary>
        /// Leaves a gap above the link.
        /// </summary>
        public bool StartsGroup
        {
            get { return startsGroup; }
            set
            {
                startsGroup = value;
                Margin = new Padding(8, value ? 9 : 1, 3, 1);
            }
        }
    }

    /// <summary>
    /// A page's title band: image, title and description.
    /// </summary>
    public class PageHeader : Control
    {
        private string description = "";

        public PageHeader()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            TitleFont = new Font(Font.FontFamily, 14F);
            DescriptionFont = Font;
            TitleColor = SystemColors.ControlText;
        }

        public Image ImageMain { get; set; }
        public Font TitleFont { get; set; }
        public Font DescriptionFont { get; set; }
        public Color TitleColor { get; set; }
        public string Title { get { return Text; } set { Text = value; Invalidate(); } }
        public string Description { get { return description; } set { description = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            int left = 8;
            if (ImageMain != null)
            {
                e.Graphics.DrawImage(ImageMain, 8, 8, 32, 32);
                left = 48;
            }
            using (Brush brush = new SolidBrush(TitleColor))
                e.Graphics.DrawString(Title, TitleFont, brush, left, 4);
            e.Graphics.DrawString(description, DescriptionFont, SystemBrushes.ControlText,
                new RectangleF(left, 8 + TitleFont.Height, Width - left, Height));
        }
    }
}

namespace GfiAppFramework.UI_Controls
{
    /// <summary>
    /// An action column whose title carries an image.
    /// </summary>
    public class ActionsNavigationPanelEx : UI.ActionsNavigationPanel
    {
        public Image Image
        {
            get { return title.Image; }
            set
            {
                title.Image = value;
                title.ImageAlign = ContentAlignment.MiddleRight;
            }
        }
    }
}

namespace GfiAppFramework.UI.ToolStrips
{
    /// <summary>
    /// The console's menu look.
    /// </summary>
    public class ContextMenuStripRenderer : ToolStripProfessionalRenderer
    {
    }
}
