namespace Norrano.MultiLanguage
{
    /// <summary>
    /// Each value names the section of a language file, the child of its root, that holds those
    /// texts.
    /// </summary>
    public enum MessageType
    {
        Text
    }
}
