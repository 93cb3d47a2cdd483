namespace CodeStage.AdvancedFPSCounter.Labels
{
    /// <summary>
    /// Screen positions for the labels.
    /// </summary>
    public enum LabelAnchor : byte
    {
        /// <summary>
        /// Numbered 0 to 5 in this order. The two centre anchors are 4 and 5.
        /// </summary>
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
        UpperCenter,
        LowerCenter
    }
}
