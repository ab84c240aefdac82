/*
 * Shows a TextMesh label driven by the same state machine and toggler as the other GUI objects,
 * with no animation and no input. The position comes from Initialize, while the text and character
 * size can be changed later through the write-only Value and CharacterSize properties.
 */
using UnityEngine;
using JALDETO.Gui;
using JALDETO.State;

namespace JALDETO.Gui
{
	/// <summary>
	/// Standard display-only text label with full GUI stack support
	/// </summary>
	partial class Text : IGuiObject
	{
		#region declarations
		private GuiStateMachine machine;
		private GameObject guiObject;
        private StandardGuiObjectToggler toggler;
		private TextMesh textMesh;
		private Rect rect;
		private IGuiParent parent;
		private string debugText;
		#endregion

		public void Initialize(Vector2 position, string text, Font font, float characterSize, GuiStateMachine.StateType initialState)
		{			
			this.machine = new GuiStateMachine();

			// rect is a struct field, so its position and size are set in place.
			this.rect.position = position;
			this.rect.size = new Vector2(1,1); // Needed for API consistency, otherwise animations cause crashes
			
			this.machine.Initialize(this, initialState);

			this.guiObject = new GameObject("GuiObject");
			
			this.toggler = new StandardGuiObjectToggler();
			this.toggler.Initialize(this, this.machine);
			
			this.machine.EnabledEvent += this.machine_EnabledEvent;
			this.machine.DisabledEvent += this.machine_DisabledEvent;

			// Initialize and add the mesh to the GameObject
			this.textMesh = this.guiObject.AddComponent<TextMesh>();
			this.textMesh.characterSize = characterSize;
			// MiddleCenter anchoring centres the text on the object's position.
			this.textMesh.anchor = TextAnchor.MiddleCenter;
			this.textMesh.text = text;
			this.textMesh.font = font;
            // The filter mode is set on the texture of the font's material, which belongs to the
            // font, so it applies wherever that font is used.
            this.textMesh.font.material.mainTexture.filterMode = FilterMode.Trilinear;

		    this.guiObject.AddComponent<MeshRenderer>();
		
			this.StretchTransform(this.rect, this.guiObject.transform);
			this.Parent = null;
		}
		
		#region event handlers
		private void machine_EnabledEvent ()
		{}

		private void machine_DisabledEvent ()
		{}
		
		public string DebugText
		{
			get { return this.debugText; }
			set { this.debugText = value; }
		}

		public void RenderDebugGui()
		{
			this.machine.RenderDebugGui();
		}
		#endregion

		#region method implementations
		/// <summary>
		/// Writes the label's own rect, colour and size into the style instead of reading them from
		/// it, so state styles leave the label unchanged; only the transform is stretched.
		/// </summary>
		public void ApplyStyle(Style style)
		{
			style.Rect = this.rect;
			style.TextColor = this.textMesh.color;
			style.TextSize = this.textMesh.characterSize;
						
			this.StretchTransform(style.Rect, this.guiObject.transform);
		}
		
		public float Depth
		{
			get { return this.guiObject.transform.localPosition.z; }
			set
			{
			    Vector3 position = this.guiObject.transform.localPosition;
			    position.z = value;
			    this.guiObject.transform.localPosition = position;
			}
		}
		
		public void SetMaterial(Material material)
		{
            this.guiObject.GetComponent<MeshRenderer>().material = material;
		}		
		
		/// <summary>
		/// Animations are ignored for text, and UpdateOnGUI is likewise empty.
		/// </summary>
		public void AddAnimation(GuiStateMachine.StateType state, IAnimation animation)
		{}

		public void SetStyle(GuiStateMachine.StateType state, Style style)
		{
			this.machine.SetStyle(state, style);
		}

		public void Update()
		{
			this.machine.Update();
		}
		
		public void UpdateOnGUI()
		{}
		
		public IGuiParent Parent
		{ 
			get { return this.parent; }
			set 
			{ 
				this.parent = value;
				
				if (this.parent != null) // Unparent parent, otherwise reset GUI overrides the current object's position
					this.guiObject.transform.parent = null;
			}
		}
		
		/// <summary>
		/// Setter only; the shown text is held by textMesh.
		/// </summary>
		public string Value
		{
		    set
		    {
		        this.textMesh.text = value;
		    }
		}
		
		public float CharacterSize
		{
		    set
		    {
		        this.textMesh.characterSize = value;
		    }
		}
		#endregion
		
		#region IGuiObject implementation
		/// <summary>
		/// After this, machine and guiObject are null, so the label must not be updated again.
		/// </summary>
		public void Destroy()
        {
            if (this.parent != null)
                this.parent.RemoveChild(this);

			this.machine = null;
			
			GameObject.Destroy(this.guiObject);
			this.guiObject = null;
        }
		#endregion
	}
}
