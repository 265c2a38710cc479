namespace SpecDesignerPreference
{
    /// <summary>
    /// The editor's theme; Dark sets a white foreground.
    /// </summary>
    public enum ThemeOptions
    {
        Default,
        Dark
    }
}
