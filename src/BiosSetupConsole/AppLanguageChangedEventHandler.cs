namespace BiosSetupConsole
{
    /// <summary>
    /// Handler signature for UI language changes, with the new language code.
    /// </summary>
    public delegate void AppLanguageChangedEventHandler(string newLanguageCode);
}
