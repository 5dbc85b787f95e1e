namespace DataShared
{
    /// <summary>
    /// The values index the language columns of the message and translation tables.
    /// </summary>
    public enum LanguageEnum
    {
        English = 0,
        Malay = 1
    }
}
