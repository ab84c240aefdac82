using System.Collections.Generic;
using UnityEngine;

namespace JALDETO.Gui.Multiplatform
{
    /// <summary>
    /// Contains all language and platform specific objects
    /// </summary>
    class AssetDatabase : IPlatformSelectable
    {
        #region dictionaries
        // Formatted texts dictionary
        private SortedDictionary<string, string> TextDictionary;

        // Loaded prefabs via inspector dictionary
        private SortedDictionary<string, GameObject> PrefabDictionary;

        // Loaded textures via inspector dictionary
        private SortedDictionary<string, Texture2D> TextureDictionary;

        // Loaded audio dictionary
        private SortedDictionary<string, AudioClip> AudioDictionary;

		// Loaded font dictionary
        private SortedDictionary<string, Font> FontDictionary;
        #endregion

        public AssetDatabase()
        {}

        /// <summary>
        /// Initializes all dictionaries.
        /// </summary>
        public void initialize()
        {
            this.TextDictionary = new SortedDictionary<string, string>();
            this.PrefabDictionary = new SortedDictionary<string, GameObject>();
            this.TextureDictionary = new SortedDictionary<string, Texture2D>();
            this.AudioDictionary = new SortedDictionary<string, AudioClip>();
			this.FontDictionary = new SortedDictionary<string, Font>();  
        }

        /// <summary>
        /// Returns the texture of the given key, or null.
        /// </summary>
        public Texture2D getTexture(string key)
        {
            Texture2D value;
            this.TextureDictionary.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Sets the text for a given dictionary key.
        /// </summary>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Value to be associated with the given key</param>
        /// <see cref="UnityEngine.TextAsset"/>
        public void setText(string key, string value)
        {
            if (TextDictionary.ContainsKey(key))
            {
                UnityEngine.Debug.LogWarning("AssetDatabase.setText(): overwrite of existing value!");
                TextDictionary[key] = value;
            }
            else
                TextDictionary.Add(key, value);
        }

        /// <summary>
        /// Sets the prefab for a given dictionary key.
        /// </summary>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Value to be associated with the given key</param>
        /// <see cref="UnityEngine.GameObject"/>
        public void setPrefab(string key, GameObject value)
        {
            if (PrefabDictionary.ContainsKey(key))
            {
                UnityEngine.Debug.LogWarning("AssetDatabase.setPrefab(): overwrite of existing value!");
                PrefabDictionary[key] = value;
            }
            else
                PrefabDictionary.Add(key, value);
        }

        /// <summary>
        /// Sets the texture for a given dictionary key.
        /// </summary>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Value to be associated with the given key</param>
        /// <see cref="UnityEngine.Texture2D"/>
        public void setTexture(string key, Texture2D value)
        {
            if (TextureDictionary.ContainsKey(key))
            {
                UnityEngine.Debug.LogWarning("AssetDatabase.setTexture(): overwrite of existing value!");
                TextureDictionary[key] = value;
            }
            else
                TextureDictionary.Add(key, value);
        }

        /// <summary>
        /// Sets the audio for a given dictionary key.
        /// </summary>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Value to be associated with the given key</param>
        /// <see cref="UnityEngine.AudioClip"/>
        public void setAudio(string key, AudioClip value)
        {
            if (AudioDictionary.ContainsKey(key))
            {
                UnityEngine.Debug.LogWarning("AssetDatabase.setAudio(): overwrite of existing value!");
                AudioDictionary[key] = value;
            }
            else
                AudioDictionary.Add(key, value);
        }

        /// <summary>
        /// Sets the font for a given dictionary key.
        /// </summary>
        /// <param name="key">Dictionary key</param>
        /// <param name="value">Value to be associated with the given key</param>
        /// <see cref="UnityEngine.Font"/>
        public void setFont(string key, Font value)
        {
            if (FontDictionary.ContainsKey(key))
            {
                UnityEngine.Debug.LogWarning("AssetDatabase.setFont(): overwrite of existing value!");
                FontDictionary[key] = value;
            }
            else
                FontDictionary.Add(key, value);
        }
    }
}
