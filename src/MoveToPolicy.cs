/*
 * Dialog that lets the user pick a destination policy, or the no-group entry, for a list of
 * computers. The caller must set Policies, MovingComputers, ExtComputers and CurrentPolicyName
 * before showing it. Load fills the combo box from the policy store. Closing with OK either
 * applies the move to the computer store through MovePolicies or, when SaveChangesToCrmi is false,
 * only records the chosen name in DestinationPolicyName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonUtils;
using ESECCrmi;
using GfiLogging;

namespace Computers
{
  public partial class MoveToPolicy : Form
  {
    public string DestinationPolicyName
    {
      get { return destinationPolicyName; }
      set { destinationPolicyName = value; }
    }
    private Policies policies;
    private PolicyActions currentPolicyAction;
    private List<ComputerRow> movingComputers;
    private string currentPolicyName;
    private string destinationPolicyName;
    private bool contentWasChanged;
    private ESECCrmi.Computers extComputers;

    public string CurrentPolicyName
    {
      get { return currentPolicyName; }
      set { currentPolicyName = value; }
    }

    public bool ContentWasChanged
    {
      get { return contentWasChanged; }
      set { contentWasChanged = value; }
    }

    public ESECCrmi.Computers ExtComputers
    {
      set { extComputers = value; }
      get { return extComputers; }
    }

    public List<ComputerRow> MovingComputers
    {
      get { return movingComputers; }
      set { movingComputers = value; }
    }

    public Policies Policies
    {
      set { policies = value; }
      get { return policies; }
    }

    /// <summary>
    /// When false, OK writes nothing and only sets DestinationPolicyName for the caller to act on.
    /// </summary>
    public bool SaveChangesToCrmi = true;

    public MoveToPolicy(PolicyActions action)
    {
      InitializeComponent();
      currentPolicyAction = action;
    }

    private void MoveToPolicy_Load(object sender, EventArgs e)
    {
      cbProtection.Items.Clear();
      policies.Begin();
      bool found = policies.MoveFirstPolicy();
      string policyName = "";
      string policyGUID = "";
      // The no-group entry sits at index 0, so the k-th policy (counting from 1) lands at combo
      // index k, which is why j is incremented before the comparison; with repeated names the last
      // match stays selected.
      cbProtection.Items.Add(Properties.Resources.NoGroup);
      cbProtection.SelectedIndex = 0;
      int j = 0;
      while(found)
      {
        policyName = policies.GetProperty("policyName");
        policyGUID = policies.GetProperty("policyGUID");
        cbProtection.Items.Add(policyName);
        j++;
        if (policyName == currentPolicyName)
        {
          cbProtection.SelectedIndex = j;
        }
        found = policies.MoveNextPolicy();
      }
      cbProtection_SelectedIndexChanged(null,null);
      // The policy session opened by Begin is only read here and ends with Cancel.
      policies.Cancel();
    }

    private void cbProtection_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void MoveToPolicy_FormClosing(object sender, FormClosingEventArgs e)
    {
      if(this.DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        if(SaveChangesToCrmi)
        {
          if (currentPolicyAction == PolicyActions.MoveComputersOnly)
          {
            MovePolicies();
          }
          ContentWasChanged = true;
        }
        else
        {
          DestinationPolicyName = cbProtection.Text;
        }
      }
    }

    private void MovePolicies()
    {
      string policyGuid;

      General.LicenseValidator lValidator = 
        new General.LicenseValidator
        ((new Licensing()).GetLicenseKey());
      // An invalid license or an expired evaluation returns before any store session is opened, so
      // those returns need no Cancel.
      if (!lValidator.IsValid)
      {
        MsgBox.Show
        (Properties.Resources.InvalidLicenseKey + "\n\n" + 
         Properties.Resources.DenyComputerAdd, MessageBoxButtons.OK, 
         MessageBoxIcon.Warning);
        return;
      }

      // -1 means no limit; otherwise it is the number of computers that may hold a policy.
      int allowedCount = -1;
      if (!lValidator.IsUnlimited)
      {
        if (lValidator.IsEvaluation && lValidator.IsExpired)
        {
          MsgBox.Show(Properties.Resources.EvaluationPeriodExpired + "\n\n" + Properties.Resources.DenyComputerAdd, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        else
        {
          allowedCount = lValidator.ComputersAllowed;
        }
      }
      bool exceeded = false;

      policies.Begin();
      // MoveToPolicy positions the policy cursor so GetProperty reads the chosen policy's GUID,
      // and the no-group entry maps to an empty GUID; if the name is not found, nothing is moved.
      if (cbProtection.Text == Properties.Resources.NoGroup || 
        policies.MoveToPolicy(cbProtection.Text))
      {
        destinationPolicyName = cbProtection.Text;
        policyGuid = cbProtection.Text == Properties.Resources.NoGroup ? "" : policies.GetProperty("policyGUID");
        extComputers.Begin();
        int count = 0;
        // Seat counter, starting from the computers that already hold a policy.
        count = extComputers.GetComputerCountWithAssignedPolicies();
        GFILog.LogInfo("Statring to move computer(s) to different policy ...");
        for (int i = 0; i < movingComputers.Count; ++i)
        {
          Computer computer = extComputers.GetComputerByGuid(movingComputers[i].Guid);
          GFILog.LogInfo("Moving computer {0}, schedule deployment = {1} ",
            computer.ComputerName, computer.ScheduleDeployment);
          // Computers already in the destination are skipped, so an unassigned computer sent to no
          // group never reaches the removal branch below.
          if (computer.PolicyGuid != policyGuid)
          {
            if (computer.PolicyGuid == "")
            {
              // Only a computer gaining its first policy takes a seat. With 5 allowed and count 5
              // it is left unmoved and the warning shows after the loop; with count 4 it is moved
              // and count becomes 5.
              if (!lValidator.IsUnlimited && (allowedCount > -1) && (allowedCount <= count))
              {
                exceeded = true;
                continue;
              }
              else
              {
                computer.DeploymentType = 0;
                ++count;
              }
            }
            else if ((computer.LastDeployment > 0) 
              && (computer.DeploymentType == 0))
            {
              // A computer that had a policy, was deployed before and has type 0 gets type 1 when
              // going to no group and type 2 otherwise.
              computer.DeploymentType = 
                (policyGuid == "" ? 1 : 2);
            }
            computer.PolicyGuid = policyGuid;
            computer.PendingDeployment = true;

            // Reached only for computers that had a policy, so the seat they held is released.
            // Type 0 needs no pending deployment, type 2 drops to 1, and any schedule is cleared.
            if (policyGuid == "")
            {
              --count;
              if (computer.DeploymentType == 0)
              {
                computer.PendingDeployment = false;
              }
              if (computer.DeploymentType == 2)
              { computer.DeploymentType = 1; }
              if (computer.ScheduleDeployment > 0)
              { computer.ScheduleDeployment = 0; }
            }
            GFILog.LogInfo("Computer {0} moved, schedule deployment = {1} ", 
              computer.ComputerName, computer.ScheduleDeployment);
          }
        }
        // All changes from the loop are written in this single commit.
        extComputers.Commit();
        if (exceeded)
        {
          MsgBox.Show(string.Format(Properties.Resources.AddComputersLicenseExceeded, lValidator.ComputersAllowed), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      policies.Cancel();
    }

    private void cbProtection_DrawItem(object sender, DrawItemEventArgs e)
    {
      e.DrawBackground();
      e.DrawFocusRectangle();
      // Draws the one icon of ilIcons for every item and places the text one pixel past the icon's
      // width.
      e.Graphics.DrawImage(ilIcons.Images[0], e.Bounds.Left, e.Bounds.Top);
      using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
        e.Graphics.DrawString(cbProtection.Items[e.Index].ToString(), cbProtection.Font, textBrush, new RectangleF(e.Bounds.Left + ilIcons.ImageSize.Width + 1, e.Bounds.Top + 1, e.Bounds.Width, e.Bounds.Height));

      return;
    }

    private void MoveToPolicy_Shown(object sender, EventArgs e)
    {
      // Cleared once shown, so only a later OK that saves marks the content as changed.
      contentWasChanged = false;
    }
  }
}
