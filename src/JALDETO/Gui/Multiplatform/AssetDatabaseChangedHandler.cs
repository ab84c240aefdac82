/*
 * Delegate signature for handlers receiving both the previous and the new asset database.
 */
namespace JALDETO.Gui.Multiplatform
{
  internal delegate void AssetDatabaseChangedHandler(AssetDatabase oldAssetDatabase,
						   AssetDatabase newAssetDatabase);
}
