using System.Collections.Generic;
using JALDETO.Gui;

namespace JALDETO.Gui
{
	/// <summary>
	/// Implementation for GUI containers that should enable/disable 
	/// all their children when they get enabled/disabled
	/// </summary>
	class RecursiveGuiObjectToggler : StandardGuiObjectToggler
	{
		private List<IGuiObject> children;
		
		public void Initialize(IGuiObject parent, GuiStateMachine machine, List<IGuiObject> children)
		{
			base.Initialize(parent, machine);
			this.children = children;
		}
		
		public override bool IsEnabled
		{
			// Also enable all children GUI objects
			set
			{
				base.IsEnabled = value;
				
				foreach (IGuiObject guiObject in this.children)
					guiObject.Toggler.IsEnabled = value;
			}
		}
	}
}
