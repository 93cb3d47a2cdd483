namespace CodeStage.AdvancedFPSCounter
{
    /// <summary>
    /// Quality levels of the frame rate.
    /// </summary>
    public enum FPSLevel : byte
    {
        /// <summary>
        /// Values run from 0 to 2 in this order, so reordering changes stored byte values.
        /// </summary>
        Normal,
        Warning,
        Critical
    }

    /// <summary>
    /// Counter operation modes.
    /// </summary>
    public enum OperationMode : byte
    {
        Disabled,
        Background,
        Normal
    }
}
