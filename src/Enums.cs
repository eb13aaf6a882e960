namespace Computers
{
    /// <summary>
    /// Columns of the computer list, by view position. ComputerRow.fieldsOrderCriteria maps each
    /// to its field.
    /// </summary>
    public enum ComputersColumn
    {
        ComputerName,
        Description,
        Group,
        Policy,
        UpToDate,
        LastUpdate,
        SheduledFor,
        LogonUser,
        Reserved1,
        Reserved2
    }

    /// <summary>
    /// Deployment state of a computer row; the value is its image in the computer icons.
    /// </summary>
    public enum ComputerState
    {
        UpToDate,
        InstallPending,
        UpdatePending,
        Sheduled
    }

    /// <summary>
    /// The other images of the computer icons.
    /// </summary>
    public enum ComputerImages
    {
        ICON_SORT_ASC = 4,
        ICON_SORT_DESC,
        ICON_PCEMONITOR_NOPOLICY,
        ICON_UPTODATE
    }

    public enum ComputerActivityMessageType
    {
        AgentInstalled,
        AgentUpdated,
        AgentUninstalled,
        AlertSentFromDiscovery,
        AutoDiscoveryFinished,
        AutoDiscoveryStarted,
        ComputerDeleted,
        ComputerDeletedWithoutUninstall,
        NewComputerAdded,
        NewComputerDiscovered,
        NewComputerFoundByBeeping
    }

    public enum PolicyActions
    {
        MoveComputersOnly
    }
}
