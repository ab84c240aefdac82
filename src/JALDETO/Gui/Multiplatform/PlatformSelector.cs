using System;
using System.Collections.Generic;

namespace JALDETO.Gui.Multiplatform
{
    /// <summary>
    /// Holds one platform selectable per platform and language and selects the current one.
    /// </summary>
    class PlatformSelector
    {
        public enum Platform { OSX }

        public enum Language { English, Arabic, Dutch }

        private Dictionary<KeyValuePair<Platform, Language>, IPlatformSelectable> selectables =
            new Dictionary<KeyValuePair<Platform, Language>, IPlatformSelectable>();
        private IPlatformSelectable current;

        /// <summary>Raised with the old and the new selectable when the selection changes</summary>
        public event PlatformSelectableChangedHandler PlatformSelectableChangedEvent;

        public PlatformSelector()
        {}

        /// <summary>
        /// Registers the selectable for the platform and language; it replaces an earlier one.
        /// </summary>
        public void add(Platform platform, Language language, IPlatformSelectable selectable)
        {
            this.selectables[new KeyValuePair<Platform, Language>(platform, language)] = selectable;
        }

        /// <summary>
        /// Selects the selectable registered for the platform and language. Without one, the
        /// current selection stays.
        /// </summary>
        public void select(Platform platform, Language language)
        {
            IPlatformSelectable selected;
            if (!this.selectables.TryGetValue(new KeyValuePair<Platform, Language>(platform, language), out selected))
                return;

            if (selected == this.current)
                return;

            IPlatformSelectable old = this.current;
            this.current = selected;

            if (this.PlatformSelectableChangedEvent != null)
                this.PlatformSelectableChangedEvent(old, selected);
        }

        /// <summary>
        /// Returns the first registered selectable of the given type, or null.
        /// </summary>
        public IPlatformSelectable find(Type type)
        {
            foreach (IPlatformSelectable selectable in this.selectables.Values)
                if (selectable.GetType() == type)
                    return selectable;

            return null;
        }
    }
}
