using UnityEngine;

namespace JALDETO.Gui.Utils
{
	/// <summary>
	/// GUI wrapper of a particle system instance created by GuiManager.CreateParticleSystem.
	/// </summary>
	class GuiParticleSystem
	{
		private GameObject particleObject;
		private GuiManager.Pivot pivot = GuiManager.Pivot.CENTER;

		public GuiParticleSystem(GameObject particleObject)
		{
			this.particleObject = particleObject;
		}

		/// <summary>The emitter sits at the object's position; the pivot names which point of the effect that is</summary>
		public void SetPivot(GuiManager.Pivot pivot)
		{
			this.pivot = pivot;
		}
	}
}
