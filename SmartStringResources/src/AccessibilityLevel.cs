namespace SmartStringResources
{
    /// <summary>
    /// Default is the value of an option nobody set; the generator fills it in from the resx
    /// file's custom tool.
    /// </summary>
    public enum AccessibilityLevel
    {
        Default,
        Public,
        Internal
    }
}
