/*
 * Declares the callback signatures used to report a transfer or process. They cover cancelling,
 * completion, a request for a return command, and progress bar setup and updates.
 */
namespace UltraWave_Suite {
    /// <summary>
    /// Declared in the root namespace, unlike the GARRALIA170 callbacks below.
    /// </summary>
    public delegate void DelegateCancelTransfer();
}

namespace UltraWave_Suite.GARRALIA170 {

    public delegate void DelegateNeedReturnCommand();
    public delegate void DelegateProcessCancelled(string msg);
    public delegate void DelegateProcessCompleted();
    public delegate void DelegateUpdateProgressBar(int value);
    /// <summary>
    /// Sets the bar's range and its current position in one call.
    /// </summary>
    public delegate void DelegateSetupProgressBar(int min, int max, int value);
    /// <summary>
    /// Same as DelegateSetupProgressBar, but also passes a text message.
    /// </summary>
    public delegate void DelegateSetupProgressBarSync170(int min, int max, int value, string textMsg);
    public delegate void DelegateTransferCompleted(string msg);
}
