namespace JALDETO.Localization.Multiplatform
{
	/// <summary>
	/// Namespace of the language-specific layout helpers imported by the default layouts; none is needed yet.
	/// </summary>
	internal static class LocalizedLayouts
	{
	}
}
