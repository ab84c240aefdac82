namespace JALDETO.Gui.Multiplatform
{
    /// <summary>
    /// The language the platform overrides select with; English until set.
    /// </summary>
    static class LanguageValue
    {
        public static PlatformSelector.Language? language = PlatformSelector.Language.English;
    }
}
