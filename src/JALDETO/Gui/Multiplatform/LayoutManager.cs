using UnityEngine;


namespace JALDETO.Gui.Multiplatform
{
    class LayoutManager
    {
        PlatformSelector selector;
        ILayout currentLayout;
        bool isEntered;

        public event LayoutChangedHandler LayoutChangedEvent;

        public LayoutManager()
        {
        }

        public ILayout CurrentLayout
        {
            get { return this.currentLayout; }
        }

        /// <summary>
        /// Enters the current layout (the section shows it); the layout selected later is entered in its place.
        /// </summary>
        public void Entered()
        {
            this.isEntered = true;
            this.currentLayout.Entered();
        }

        /// <summary>
        /// Exits the current layout (the section hides it).
        /// </summary>
        public void Exited()
        {
            this.isEntered = false;
            this.currentLayout.Exited();
        }

        /// <summary>
        /// Returns the registered layout of the given type, or null.
        /// </summary>
        public IPlatformSelectable GetPlatformSelectable(System.Type type)
        {
            return this.selector.find(type);
        }

        internal void Initialize(ILayout defaultLayout)
        {
            // Configure platform selector with the default layout
            this.selector = new PlatformSelector();

            this.selector.add(PlatformSelector.Platform.OSX,
                                PlatformSelector.Language.English,
                                defaultLayout);

            this.selector.PlatformSelectableChangedEvent += this.selector_PlatformSelectableChangedEvent;
            this.selector.select(PlatformSelector.Platform.OSX, PlatformSelector.Language.English);
        }

        private void selector_PlatformSelectableChangedEvent (IPlatformSelectable oldPlatformSelectable, IPlatformSelectable newPlatformSelectable)
        {
            // The layouts are shown while the section has entered them: a new layout takes over the old one's place
            if ((this.currentLayout != null) && this.isEntered)
                this.currentLayout.Exited();
            
            this.currentLayout = ((ILayout)newPlatformSelectable);
            if (!this.currentLayout.Started)
                this.currentLayout.Start();
            if (this.isEntered)
                this.currentLayout.Entered();

            if (LayoutChangedEvent != null)
                LayoutChangedEvent((ILayout)oldPlatformSelectable, (ILayout)newPlatformSelectable);
        }

		public void setOverridePlatform(PlatformSelector.Platform platform)
		{
			UnityEngine.Debug.LogWarning("SetPlatform: " + platform);
			this.selector.select(platform, LanguageValue.language.Value);
		}
		

        public void SetLayout(PlatformSelector.Platform platform, PlatformSelector.Language language, ILayout layout)
        {
            this.selector.add(platform, language, layout);
            this.selector.select(platform, language);
        }

        internal void SetLanguage(PlatformSelector.Language language)
        {
            this.selector.select(PlatformSelector.Platform.OSX, language);
        }
    }
}
