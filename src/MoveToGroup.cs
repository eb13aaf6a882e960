using System;
using System.Windows.Forms;
using System.Collections.Generic;
using GfiLogging;
using Computers.Properties;

namespace Computers
{
	public partial class MoveToGroup : Form
	{
		#region Constructor
		private ESECCrmi.ComputerGroups groups;
		private List<ComputerRow> movingComputers;
		private string currentGroupName;
		private string destinationGroupName;
		private bool contentWasChanged;
		private ESECCrmi.Computers extComputers;
		public bool SaveChangesToCrmi = true;

		#region Properties

		/// <summary>
		/// Destination group that was selected from the combo box 
		/// </summary>
		public string DestinationGroupName
		{
			get { return destinationGroupName; }
			set { destinationGroupName = value; }
		}

		/// <summary>
		/// The original group of the computer that has been selected to be moved
		/// </summary>
		public string CurrentGroupName
		{
			get { return currentGroupName; }
			set { currentGroupName = value; }
		}

		/// <summary>
		/// Returns whether or not the computer was moved to another group
		/// </summary>
		public bool ContentWasChanged
		{
			get { return contentWasChanged; }
			set { contentWasChanged = value; }
		}

		/// <summary>
		/// Reference to the computers, so that the assigned groups can be changed
		/// </summary>
		public ESECCrmi.Computers ExtComputers
		{
			get { return extComputers; }
			set { extComputers = value; }
		}

		/// <summary>
		/// The computers that are meant to be moved to a new group
		/// </summary>
		public List<ComputerRow> MovingComputers
		{
			get { return movingComputers; }
			set { movingComputers = value; }
		}

		/// <summary>
		/// List of available computer groups 
		/// </summary>
		public ESECCrmi.ComputerGroups Groups
		{
			get { return groups; }
			set { groups = value; }
		}
		#endregion

		public MoveToGroup()
		{
			InitializeComponent();
		}
		#endregion

		#region Events
		/// <summary>
		/// Rebuilds the combo on every load. Index 0 is always the no-group entry, so the k-th
		/// group read sits at combo index k. If no group matches CurrentGroupName, the selection
		/// stays on the no-group entry. This pass only reads, so Begin is paired with Cancel.
		/// </summary>
		private void MoveToGroup_Load(object sender, EventArgs e)
		{
			cbProtection.Items.Clear();
			cbProtection.Items.Add(Resources.NoGroup);
			cbProtection.SelectedIndex = 0;

			//fill the combo box
			groups = new ESECCrmi.ComputerGroups();
			groups.Begin();
			bool moreGroups = groups.MoveFirstGroup();
			string name = "";
			int i = 0;
			while (moreGroups)
			{
				name = groups.GetProperty("groupName");
				cbProtection.Items.Add(name);
				// Incremented before the comparison so the index skips the leading no-group entry
				// (first group read -> index 1).
				i++;
				if (currentGroupName == name)
					cbProtection.SelectedIndex = i;
				moreGroups = groups.MoveNextGroup();
			}
			groups.Cancel();
			cbProtection_SelectedIndexChanged(null, null);
		}

		private void cbProtection_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only an OK close has an effect. With SaveChangesToCrmi the move is written at once and
		/// ContentWasChanged is set. Without it, only the chosen combo text is handed back, and
		/// this can be the no-group text itself rather than an empty string.
		/// </summary>
		private void MoveToGroup_FormClosing(object sender, FormClosingEventArgs e)
		{

			if (this.DialogResult == DialogResult.OK)
			{
				if (SaveChangesToCrmi)
				{
					MoveGroups();
					contentWasChanged = true;
				}
				else
				{
					DestinationGroupName = cbProtection.Text;
				}
			}
		}

		#region Methods
		/// <summary>
		/// Changes the assigned groups of all computers that are meant to be moved and
		/// saves it to CRMI.
		/// </summary>
		private void MoveGroups()
		{
			// The no-group entry maps to an empty name, and the moved computers then get an empty
			// groupGUID.
			string groupName = cbProtection.Text;
			if (groupName == Resources.NoGroup)
				groupName = "";		//in this case new groupname should be empty
			
			groups.Begin();

			// For no group the lookup is skipped by short-circuit. Otherwise groupGUID is read
			// only after MoveToGroup succeeds. If it fails, no computer is changed and
			// DestinationGroupName keeps its previous value.
			if (groupName == "" || // no group

				groups.MoveToGroup(cbProtection.Text))
			{
				destinationGroupName = groupName;
				string newGroupGuid = "";

				if (groupName != "")	// there IS a group
					newGroupGuid = groups.GetProperty("groupGUID");

				extComputers.Begin();

				//change the groupGUIDs of every computer
				for (int i = 0; i < movingComputers.Count; ++i)
				{
					ESECCrmi.Computer c = extComputers.GetComputerByGuid(movingComputers[i].Guid);
					c.GroupGuid = newGroupGuid;
				}
				// All computers are changed first and committed together in one step.
				extComputers.Commit(); //save the new groups
			}
			groups.Cancel();
		}

		/// <summary>
		/// Every item is drawn with the same first icon. The text starts one pixel past the icon
		/// width, e.g. at Left + 17 for a 16-pixel image.
		/// </summary>
		private void cbProtection_DrawItem(object sender, DrawItemEventArgs e)
		{
			//draw background
			e.DrawBackground();
			e.DrawFocusRectangle();
			e.Graphics.DrawImage(ilIcons.Images[0], e.Bounds.Left, e.Bounds.Top);
			
			using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(e.ForeColor))
				e.Graphics.DrawString(cbProtection.Items[e.Index].ToString(),
					cbProtection.Font, textBrush,
					new System.Drawing.RectangleF(
					e.Bounds.Left + ilIcons.ImageSize.Width + 1, e.Bounds.Top + 1,
					e.Bounds.Width, e.Bounds.Height));
		}

		/// <summary>
		/// Reset here so a value set before the dialog opened never survives; only an OK close with
		/// saving sets it again.
		/// </summary>
		private void MoveToGroup_Shown(object sender, EventArgs e)
		{
			contentWasChanged = false;
		}
		#endregion
		#endregion
	}
}
