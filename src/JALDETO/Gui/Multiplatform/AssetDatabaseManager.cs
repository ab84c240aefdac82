/*
 * Keeps one AssetDatabase current per platform and language through a PlatformSelector, and
 * announces each switch with AssetDatabaseChangedEvent. Initialize must be called before the other
 * methods, because it creates the selector.
 */
namespace JALDETO.Gui.Multiplatform
{
    class AssetDatabaseManager
    {
        private PlatformSelector selector;
        private AssetDatabase currentAssetDatabase;

        /// <summary>
        /// The asset database of the current platform and language.
        /// </summary>
        public AssetDatabase CurrentAssetDatabase
        {
            get { return this.currentAssetDatabase; }
        }

        public event AssetDatabaseChangedHandler AssetDatabaseChangedEvent;

        public AssetDatabaseManager()
        {}

        internal void Initialize(AssetDatabase defaultAssetDatabase)
        {
            // Configure platform selector with the default asset database
            this.selector = new PlatformSelector();

            this.selector.add(PlatformSelector.Platform.OSX,
                                PlatformSelector.Language.English,
                                defaultAssetDatabase);

            // currentAssetDatabase is assigned only in this handler, so the handler is subscribed
            // before the first select.
            this.selector.PlatformSelectableChangedEvent += this.selector_PlatformSelectableChangedEvent;
            this.selector.select(PlatformSelector.Platform.OSX, PlatformSelector.Language.English);		
        }

        private void selector_PlatformSelectableChangedEvent(IPlatformSelectable oldPlatformSelectable, IPlatformSelectable newPlatformSelectable)
        {
            this.currentAssetDatabase = (AssetDatabase)newPlatformSelectable;
            if (AssetDatabaseChangedEvent != null)
                AssetDatabaseChangedEvent((AssetDatabase)oldPlatformSelectable, (AssetDatabase)newPlatformSelectable);
        }

        /// <summary>
        /// Registers the database for the platform and language and makes that pair current at
        /// once.
        /// </summary>
        public void SetAssetDatabase(PlatformSelector.Platform platform, PlatformSelector.Language language, AssetDatabase assetDB)
        {
            this.selector.add(platform, language, assetDB);
            this.selector.select(platform, language);
        }

        /// <summary>
        /// Always selects the OSX platform, so only the language changes.
        /// </summary>
        internal void SetLanguage(PlatformSelector.Language language)
        {
            this.selector.select(PlatformSelector.Platform.OSX, language);
        }
    }
}
