namespace ZalnoVio.Enums
{
    /// <summary>
    /// Stages of a connection check. 005's DeviceDetection names the same stages in its own spelling:
    /// it sets CheckingConnectionStatus where this part sets CHECK_STARTED and CheckingComplete where
    /// this part sets CONNECTION_CHECKED, so those names share one value.
    /// </summary>
    public enum CheckStage
    {
        CHECK_STARTED,
        CONNECTION_CHECKED,
        CHECK_ENDED,
        CheckingConnectionStatus = CHECK_STARTED,
        CheckingComplete = CONNECTION_CHECKED
    }

    /// <summary>
    /// Whether a GARRALIA 2xx USB device was found. NOT_CONNECTED (005: Disconnected) is the default.
    /// </summary>
    public enum ConnectionStatus
    {
        NOT_CONNECTED,
        CONNECTED,
        Disconnected = NOT_CONNECTED,
        Connected = CONNECTED
    }

    /// <summary>
    /// UNSTABLE_DRIVER (005: NotInstalled) is set when a device answers without the GARRALIA2xx driver name.
    /// </summary>
    public enum DriverStatus
    {
        NOT_FOUND,
        UNSTABLE_DRIVER,
        NotInstalled = UNSTABLE_DRIVER
    }

    /// <summary>
    /// Whether the check itself ran (ERROR: it threw, see ConnectionCheckResponse.CheckException).
    /// </summary>
    public enum CheckStatus
    {
        SUCCESS,
        ERROR
    }
}
