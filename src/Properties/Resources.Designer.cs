namespace Computers.Properties
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Computers.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ActionAddComputers
        {
            get { return ResourceManager.GetString("ActionAddComputers", resourceCulture); }
        }

        internal static string ActionDeployAllComputers
        {
            get { return ResourceManager.GetString("ActionDeployAllComputers", resourceCulture); }
        }

        internal static string ActionLogAddComputerPolicy
        {
            get { return ResourceManager.GetString("ActionLogAddComputerPolicy", resourceCulture); }
        }

        internal static string ActionLogRemoveComputerPolicy
        {
            get { return ResourceManager.GetString("ActionLogRemoveComputerPolicy", resourceCulture); }
        }

        internal static string ActionNewGroup
        {
            get { return ResourceManager.GetString("ActionNewGroup", resourceCulture); }
        }

        internal static string ActionsAssignPolicy
        {
            get { return ResourceManager.GetString("ActionsAssignPolicy", resourceCulture); }
        }

        internal static string ActionsDeploySelected
        {
            get { return ResourceManager.GetString("ActionsDeploySelected", resourceCulture); }
        }

        internal static string ActionsHelp
        {
            get { return ResourceManager.GetString("ActionsHelp", resourceCulture); }
        }

        internal static string ActionsMoveToGroup
        {
            get { return ResourceManager.GetString("ActionsMoveToGroup", resourceCulture); }
        }

        internal static string ActionsName
        {
            get { return ResourceManager.GetString("ActionsName", resourceCulture); }
        }

        internal static string ActionsRemoveComputer
        {
            get { return ResourceManager.GetString("ActionsRemoveComputer", resourceCulture); }
        }

        internal static string ActionsScheduleDeployment
        {
            get { return ResourceManager.GetString("ActionsScheduleDeployment", resourceCulture); }
        }

        internal static string ActionsSetDescription
        {
            get { return ResourceManager.GetString("ActionsSetDescription", resourceCulture); }
        }

        internal static string ActionsSettings
        {
            get { return ResourceManager.GetString("ActionsSettings", resourceCulture); }
        }

        internal static string AddComputersDuplicate
        {
            get { return ResourceManager.GetString("AddComputersDuplicate", resourceCulture); }
        }

        internal static string AddComputersInvalidIPComputer
        {
            get { return ResourceManager.GetString("AddComputersInvalidIPComputer", resourceCulture); }
        }

        internal static string AddComputersInvalidRange
        {
            get { return ResourceManager.GetString("AddComputersInvalidRange", resourceCulture); }
        }

        internal static string AddComputersLicenseExceeded
        {
            get { return ResourceManager.GetString("AddComputersLicenseExceeded", resourceCulture); }
        }

        internal static string AddComputersSaving
        {
            get { return ResourceManager.GetString("AddComputersSaving", resourceCulture); }
        }

        internal static string AddComputersWizardTitle
        {
            get { return ResourceManager.GetString("AddComputersWizardTitle", resourceCulture); }
        }

        internal static string AllComputersNodeName
        {
            get { return ResourceManager.GetString("AllComputersNodeName", resourceCulture); }
        }

        internal static System.Drawing.Bitmap certmgr_6170x32
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("certmgr_6170x32", resourceCulture))); }
        }

        internal static string CommonTasksName
        {
            get { return ResourceManager.GetString("CommonTasksName", resourceCulture); }
        }

        internal static string ComputerDeleteConfirmation
        {
            get { return ResourceManager.GetString("ComputerDeleteConfirmation", resourceCulture); }
        }

        internal static string ComputerGroupsName
        {
            get { return ResourceManager.GetString("ComputerGroupsName", resourceCulture); }
        }

        internal static string ComputerLastUpdateUnknown
        {
            get { return ResourceManager.GetString("ComputerLastUpdateUnknown", resourceCulture); }
        }

        internal static string ComputerStatusInstalationPending
        {
            get { return ResourceManager.GetString("ComputerStatusInstalationPending", resourceCulture); }
        }

        internal static string ComputerStatusNo
        {
            get { return ResourceManager.GetString("ComputerStatusNo", resourceCulture); }
        }

        internal static string ComputerStatusNoPolicyAssigned
        {
            get { return ResourceManager.GetString("ComputerStatusNoPolicyAssigned", resourceCulture); }
        }

        internal static string ComputerStatusUninstalationPending
        {
            get { return ResourceManager.GetString("ComputerStatusUninstalationPending", resourceCulture); }
        }

        internal static string ComputerStatusUpdatePending
        {
            get { return ResourceManager.GetString("ComputerStatusUpdatePending", resourceCulture); }
        }

        internal static string ComputerStatusYes
        {
            get { return ResourceManager.GetString("ComputerStatusYes", resourceCulture); }
        }

        internal static System.Drawing.Bitmap comres_2865
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("comres_2865", resourceCulture))); }
        }

        internal static string CredentialsInvalidUserName
        {
            get { return ResourceManager.GetString("CredentialsInvalidUserName", resourceCulture); }
        }

        internal static string CredentialsUserNameRequired
        {
            get { return ResourceManager.GetString("CredentialsUserNameRequired", resourceCulture); }
        }

        internal static string DeleteGroupConfirmation
        {
            get { return ResourceManager.GetString("DeleteGroupConfirmation", resourceCulture); }
        }

        internal static string DeleteNonEmptyGroup
        {
            get { return ResourceManager.GetString("DeleteNonEmptyGroup", resourceCulture); }
        }

        internal static string DenyComputerAdd
        {
            get { return ResourceManager.GetString("DenyComputerAdd", resourceCulture); }
        }

        internal static string DenyComputerDeploy
        {
            get { return ResourceManager.GetString("DenyComputerDeploy", resourceCulture); }
        }

        internal static string EvaluationPeriodExpired
        {
            get { return ResourceManager.GetString("EvaluationPeriodExpired", resourceCulture); }
        }

        internal static string GroupExists
        {
            get { return ResourceManager.GetString("GroupExists", resourceCulture); }
        }

        internal static string GroupExistsShort
        {
            get { return ResourceManager.GetString("GroupExistsShort", resourceCulture); }
        }

        internal static string HelpName
        {
            get { return ResourceManager.GetString("HelpName", resourceCulture); }
        }

        internal static string InvalidLicenseKey
        {
            get { return ResourceManager.GetString("InvalidLicenseKey", resourceCulture); }
        }

        internal static string InvalidNumber
        {
            get { return ResourceManager.GetString("InvalidNumber", resourceCulture); }
        }

        internal static string InvalidNumberShort
        {
            get { return ResourceManager.GetString("InvalidNumberShort", resourceCulture); }
        }

        internal static string MessageComputerAdded
        {
            get { return ResourceManager.GetString("MessageComputerAdded", resourceCulture); }
        }

        internal static string MessageComputerDeleted
        {
            get { return ResourceManager.GetString("MessageComputerDeleted", resourceCulture); }
        }

        internal static string MonthDaysWarning
        {
            get { return ResourceManager.GetString("MonthDaysWarning", resourceCulture); }
        }

        internal static System.Drawing.Bitmap netcenter_32
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("netcenter_32", resourceCulture))); }
        }

        internal static string NoDomains
        {
            get { return ResourceManager.GetString("NoDomains", resourceCulture); }
        }

        internal static string NoDomainsShort
        {
            get { return ResourceManager.GetString("NoDomainsShort", resourceCulture); }
        }

        internal static string NoGroup
        {
            get { return ResourceManager.GetString("NoGroup", resourceCulture); }
        }

        internal static string NoPolicyDeploymentWarning
        {
            get { return ResourceManager.GetString("NoPolicyDeploymentWarning", resourceCulture); }
        }

        internal static string NoWeekDays
        {
            get { return ResourceManager.GetString("NoWeekDays", resourceCulture); }
        }

        internal static string NoWeekDaysShort
        {
            get { return ResourceManager.GetString("NoWeekDaysShort", resourceCulture); }
        }

        internal static System.Drawing.Bitmap people32
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("people32", resourceCulture))); }
        }

        internal static string ProtectionPolicyComputersBusy
        {
            get { return ResourceManager.GetString("ProtectionPolicyComputersBusy", resourceCulture); }
        }

        internal static string ProtectionPolicyNoComputers
        {
            get { return ResourceManager.GetString("ProtectionPolicyNoComputers", resourceCulture); }
        }

        internal static string SelectComputersDialog
        {
            get { return ResourceManager.GetString("SelectComputersDialog", resourceCulture); }
        }

        internal static string ServiceNotStarted
        {
            get { return ResourceManager.GetString("ServiceNotStarted", resourceCulture); }
        }

        internal static string TextFileTypeDescription
        {
            get { return ResourceManager.GetString("TextFileTypeDescription", resourceCulture); }
        }

        internal static string TotalComputers
        {
            get { return ResourceManager.GetString("TotalComputers", resourceCulture); }
        }

        internal static string UnknownFileFormat
        {
            get { return ResourceManager.GetString("UnknownFileFormat", resourceCulture); }
        }

        internal static string WarningShort
        {
            get { return ResourceManager.GetString("WarningShort", resourceCulture); }
        }
    }
}
