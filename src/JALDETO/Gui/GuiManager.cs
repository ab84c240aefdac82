using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JALDETO.Gui;
using System;
using JALDETO.Gui.Multiplatform;
using JALDETO.State;


namespace JALDETO.Gui
{
    partial class GuiManager
    {
		#region events
        /// <summary>Interactive object -> Event source throwing the event </summary>
		public delegate void InteractiveObjectHandler(IInteractiveObject clickedObject);
		#endregion

        public Camera camera;
		private Dictionary<GameObject, IInteractiveObject> collisionObjects;
		private GameObject colliderParent;
        private List<IGuiObject> guiObjects;
        private IInteractiveObject currentMouseOverobject;
		private IInteractiveObject mouseButtonObject;

        #region layoutDependentVariables
        private List<LayoutManager> layoutManagers;
        private List<AssetDatabaseManager> assetDBManagers;

        private PlatformSelector.Language currentLanguage;
        private static int guiLayer = 0;

        public static int GuiLayer
        {
            set { GuiManager.guiLayer = value; }
        } 
        #endregion

        /// <summary>
        /// Initializes the GUI
        /// </summary>
        public void Initialize()
        {
			this.colliderParent = new GameObject("CollisionObjects");
			this.collisionObjects = new Dictionary<GameObject, IInteractiveObject>();
            this.guiObjects = new List<IGuiObject>();
			
			this.currentLanguage = PlatformSelector.Language.English;
            
            this.camera = GameObject.Find("GUICam").GetComponent<Camera>();
        }

		private void TestMouse()
		{
			// Only continue, if mouse button state has changed
			if (Input.GetMouseButtonDown(0) == Input.GetMouseButtonUp(0))
				return;
				
			// Get Ray according to current mouse position
			Ray ray = this.camera.ScreenPointToRay(Input.mousePosition);
			
			// Invoke ray-mesh intersection calculation
			List<RaycastHit> builder = new List<RaycastHit>();
			RaycastHit[] results = Physics.RaycastAll(ray);
			foreach (RaycastHit hit in results)
			{
				builder.Add(hit);
			}
				
			// Sort results by closest distance, find object with smallest depth
			builder.Sort((Comparison<RaycastHit>)
				   ((RaycastHit first, RaycastHit second) => { return first.distance.CompareTo(second.distance); }));
			RaycastHit[] hitResults = builder.ToArray();
			
			IInteractiveObject hitObject;
			if ((hitResults.Length >= 1) && (this.collisionObjects.TryGetValue(hitResults[0].collider.gameObject, out hitObject)))
			{
				if (this.mouseButtonObject != null)
				{
					if (Input.GetMouseButtonUp(0))
						this.mouseButtonObject.MouseController.MouseUp(true);
					return;
				}
				
                // Check for button presses
				if (Input.GetMouseButtonDown(0))
				{
                    this.mouseButtonObject = hitObject;

					if ((this.GetInstanceID() == this.GetInstanceID()) && (this.IsInputHandlingActive == true))				
						hitObject.MouseController.MouseDown();
					else
					 	UnityEngine.Debug.LogWarning("InteractiveObject: Right object instance got mouse down event callback for a different instance?!?");
					
					return;
				}
				
				
				// Check for mouse-over events
				if ((this.currentMouseOverobject == null) || (this.currentMouseOverobject.GetInstanceID() != hitObject.GetInstanceID()))
				{
                    if (this.currentMouseOverobject != null)
                    {
                        IInteractiveObject backup = this.currentMouseOverobject;
                        this.currentMouseOverobject = null;

                        backup.MouseController.MouseLeave();
                    }

					if ((this.GetInstanceID() == this.GetInstanceID()) && (this.IsInputHandlingActive == true))				
						hitObject.MouseController.MouseEnter();
					else
					 	UnityEngine.Debug.LogWarning("InteractiveObject: Right object instance got mouse down event callback for a different instance?!?");
                    
                    this.currentMouseOverobject = hitObject;
				}
			} 
			else // Mouse not over any active GuiObject!
			{
                if (this.currentMouseOverobject != null)
				{
					IInteractiveObject backup = this.currentMouseOverobject;
                    this.currentMouseOverobject = null;

                    backup.MouseController.MouseLeave();
				}

				// Simulate a mouse up, if the mouse button as moved away from the click area
				if (this.mouseButtonObject != null)
				{
					this.mouseButtonObject.MouseController.MouseUp(false);
				}
			}

			if (Input.GetMouseButtonUp(0))
				if (this.mouseButtonObject != null)
                    this.mouseButtonObject = null;
				else
					if (UnityEngine.Debug.isDebugBuild == true)
                		UnityEngine.Debug.LogWarning("GuiManager.TestMouse(): Someone forgot to reset mouse button object!");
		}

        #region Update methods
        /// <summary>
        /// Update this instance and delegates this method to all GUI objects
		/// Gets called in a FixedUpdate() method
        /// </summary>
        public void Update()
        {
			 this.TestMouse();
			
            foreach (IGuiObject guiObject in this.guiObjects)
                guiObject.Update();
        }

        /// <summary>
		/// Makes sure the debug GUI gets updated, call this method in update!
        /// </summary>
        public void OnDebugGui()
        {
            foreach (IGuiObject guiObject in this.guiObjects)
                guiObject.RenderDebugGui();
        }

        /// <summary>
        /// Updates this instance and its GUI during the GUI rendering phase
        /// </summary>
        public void UpdateOnGUI()
        {
            foreach (IGuiObject guiObject in this.guiObjects)
                guiObject.UpdateOnGUI();
        }
        #endregion
		
        #region layout handling

        /// <summary>
        /// Changes the current language.
        /// </summary>
        public PlatformSelector.Language CurrentLanguage
        {
            set
            {
                if (this.currentLanguage == value)
                    return;

                this.currentLanguage = value;
                foreach (LayoutManager man in this.layoutManagers)
                {
                    man.SetLanguage(value);
                }

                foreach (AssetDatabaseManager man in this.assetDBManagers)
                {
                    man.SetLanguage(value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Destroies a given IGuiObject.
        /// </summary>
        /// <param name='guiObject'>
        /// GUI object.
        /// </param>
        public void Destroy(IGuiObject guiObject)
        {
            this.guiObjects.Remove(guiObject);
        }
    }


}
