using System.Collections.Generic;
using UnityEngine;
using JALDETO.Gui;
using JALDETO.State;

namespace JALDETO.Gui
{
	partial class Container : IGuiObject, IGuiParent
	{
		// Base members
		private GuiStateMachine machine;
		private Animator<GuiStateMachine.StateType> animator;
		private List<IGuiObject> children;
		private RecursiveGuiObjectToggler toggler;
		private GuiManager gui;
		private IGuiParent parent;
		private GameObject guiObject;
		private IGuiObject childBeingDestroyed;
		private string debugText;
		
		public void Initialize(Vector2 position, GuiStateMachine.StateType initialState, GuiManager gui)
		{
			this.gui = gui;
			
			this.machine = new GuiStateMachine();
			this.animator = new Animator<GuiStateMachine.StateType>(this.machine);
			
			this.guiObject = new GameObject();
			this.Parent = null;
			this.toggler = new RecursiveGuiObjectToggler(); // Gets disabled by handler below
			
			this.children = new List<IGuiObject>();		
			
			this.machine.Initialize(this, initialState);
			this.toggler.Initialize(this, this.machine, this.children);	

			// The GUI updates the container and, through AddChild, its children
			if (this.gui != null)
				this.gui.Add(this);
		}
		
		#region handling changes through the GUI stack
		public void SetStyle(GuiStateMachine.StateType state, Style style)
		{
			this.machine.SetStyle(state, style);
		}
		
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
		public void Update()
		{
			this.machine.Update();
		}
		
		public void UpdateOnGUI()
		{
			this.animator.Update();
		}
		
		public void ApplyStyle(Style style)
		{
			this.StretchTransform(style.Rect, this.guiObject.transform);
		}

		public void AddAnimation(GuiStateMachine.StateType state, IAnimation animation)
		{
			this.animator.AddAnimation(state, animation);
		}

		public void AddChild(IGuiObject child)
		{
			child.Parent = this;
			this.children.Add(child);

			if (this.gui != null)
				this.gui.Add(child);
		}

		public IGuiParent Parent
		{
			get { return this.parent; }
			set 
			{ 
				this.parent = value;
			}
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
		#endregion

		#region IGuiObject implementations
		public void Destroy()
		{
			if (this.parent == null)
			{
				foreach (IGuiObject child in this.children.ToArray())
				{
					this.childBeingDestroyed = child;					
    		       	child.Destroy();
				}

				GameObject.Destroy(this.guiObject);
				this.guiObject = null;
			}
			else
			{
				this.parent.RemoveChild(this);
				
				foreach (IGuiObject child in this.children.ToArray())
				{
					this.childBeingDestroyed = child;
    		       	child.Destroy();
				}
				
				this.machine = null;
				
				GameObject.Destroy(this.guiObject);
				this.guiObject = null;
			}
		}
		#endregion
		
		#region IGuiParent implementations
		public void RemoveChild(IGuiObject child)
		{
			// During child's Destroy call, the child is still in the children
            // list. The Destroy method above loops over a copy of the list, so
            // the child can be removed here without breaking that loop (modifiying
            // the collection inside a foreach loop is not allowed in C#).
            if (this.childBeingDestroyed != child)
            {
                this.children.Remove(child);

                if (this.children.Count == 0)
                    this.Destroy(); // Trigger removal of container when called by last child
            }
            else // The child is being destroyed, let's now really remove him!
            {
                this.children.Remove(child);
                this.childBeingDestroyed = null;
            }
		}

        #endregion  
	}
}
