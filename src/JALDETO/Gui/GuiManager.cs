using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JALDETO.Gui;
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
        private IInteractiveObject currentMouseOverObject;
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
            this.layoutManagers = new List<LayoutManager>();
            this.assetDBManagers = new List<AssetDatabaseManager>();
			
			this.currentLanguage = PlatformSelector.Language.English;
            
            this.camera = GameObject.Find("GUICam").GetComponent<Camera>();
        }

		private void TestMouse()
		{
			// The pointer is tested every frame, so that mouse-over is seen between clicks too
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
			builder.Sort(
				   ((RaycastHit first, RaycastHit second) => { return first.distance.CompareTo(second.distance); }));
			RaycastHit[] hitResults = builder.ToArray();
			
			IInteractiveObject hitObject;
			if ((hitResults.Length >= 1) && (this.collisionObjects.TryGetValue(hitResults[0].collider.gameObject, out hitObject)))
			{
				if (this.mouseButtonObject != null)
				{
					if (Input.GetMouseButtonUp(0))
					{
						// A press only counts when the release is over the object that was pressed
						this.mouseButtonObject.MouseController.MouseUp(this.mouseButtonObject == hitObject);
						this.mouseButtonObject = null;
					}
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
				if ((this.currentMouseOverObject == null) || (this.currentMouseOverObject.GetInstanceID() != hitObject.GetInstanceID()))
				{
                    if (this.currentMouseOverObject != null)
                    {
                        IInteractiveObject backup = this.currentMouseOverObject;
                        this.currentMouseOverObject = null;

                        backup.MouseController.MouseLeave();
                    }

					if ((this.GetInstanceID() == this.GetInstanceID()) && (this.IsInputHandlingActive == true))				
						hitObject.MouseController.MouseEnter();
					else
					 	UnityEngine.Debug.LogWarning("InteractiveObject: Right object instance got mouse down event callback for a different instance?!?");
                    
                    this.currentMouseOverObject = hitObject;
				}
			} 
			else // Mouse not over any active GuiObject!
			{
                if (this.currentMouseOverObject != null)
				{
					IInteractiveObject backup = this.currentMouseOverObject;
                    this.currentMouseOverObject = null;

                    backup.MouseController.MouseLeave();
				}

				// Simulate a mouse up, if the mouse button as moved away from the click area
				if (this.mouseButtonObject != null)
				{
					this.mouseButtonObject.MouseController.MouseUp(false);
				}
			}

			// A release away from every object ends the press; a release over empty space without a press is no fault
			if (Input.GetMouseButtonUp(0))
				if (this.mouseButtonObject != null)
                    this.mouseButtonObject = null;
		}

        #region Update methods
        /// <summary>
        /// Update this instance and delegates this method to all GUI objects
		/// Gets called in a FixedUpdate() method
        /// </summary>
        public void Update()
        {
			 this.TestMouse();
			
            foreach (IGuiObject guiObject in this.guiObjects.ToArray())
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
        /// The layout manager follows the language of the GUI from now on.
        /// </summary>
        public void AddLayoutManager(LayoutManager layoutManager)
        {
            this.layoutManagers.Add(layoutManager);
            layoutManager.SetLanguage(this.currentLanguage);
        }

        /// <summary>
        /// The asset database manager follows the language of the GUI from now on.
        /// </summary>
        public void AddAssetDatabaseManager(AssetDatabaseManager assetDBManager)
        {
            this.assetDBManagers.Add(assetDBManager);
            assetDBManager.SetLanguage(this.currentLanguage);
        }

        /// <summary>
        /// Registers a GUI object: it is updated with the GUI and drawn by the GUI camera, and an interactive
        /// object's collision object receives the clicks.
        /// </summary>
        public void Add(IGuiObject guiObject)
        {
            if (this.guiObjects.Contains(guiObject))
                return;

            this.guiObjects.Add(guiObject);
            guiObject.GuiObject.layer = GuiManager.guiLayer;

            IInteractiveObject interactiveObject = guiObject as IInteractiveObject;
            if (interactiveObject != null)
            {
                this.collisionObjects[interactiveObject.CollisionObject] = interactiveObject;
                interactiveObject.CollisionObject.layer = GuiManager.guiLayer;
                if (interactiveObject.CollisionObject.transform.parent == null)
                    interactiveObject.CollisionObject.transform.parent = this.colliderParent.transform;
            }
        }

        /// <summary>
        /// Changes the current language.
        /// </summary>
        public PlatformSelector.Language CurrentLanguage
        {
            get { return this.currentLanguage; }
            set
            {
                if (this.currentLanguage == value)
                    return;

                this.currentLanguage = value;
                LanguageValue.language = value;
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
            if (guiObject is IInteractiveObject)
                this.collisionObjects.Remove(((IInteractiveObject)guiObject).CollisionObject);
        }
    }


}
