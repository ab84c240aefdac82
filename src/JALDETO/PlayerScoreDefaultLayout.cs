using JALDETO.Gui;
using JALDETO.Gui.Multiplatform;
using JALDETO.Gui.Utils;
using JALDETO.Localization.Multiplatform;
using UnityEngine;
using System.Collections.Generic;

namespace JALDETO
{
	/// <summary>
	/// Base score layout; Start is virtual so derived layouts can override the creation sequence.
	/// </summary>
	internal class PlayerScoreDefaultLayout : ILayout, IPlatformSelectable
	{
		#region Variables
		/// <summary>
		/// Depth -97 sits in the in-between band described on IGuiObject.Depth.
		/// </summary>
		internal float Depth = -97f;
		
		//layout variables
		internal LayoutHandler layoutHandler;
		protected GuiManager gui;
		protected AssetDatabaseManager assetDBManager;
		
		//gui objects
		private List<Image> images = new List<Image>();
		private List<GameObject> flames = new List<GameObject>();
		private Image playerScoreBackGround;
		private Image invisibleTitle;
		private Text playerScore;
		private Button continueButton;
		private Image grad;
		private bool started;
		private List<Image> goalFlags = new List<Image>();
		private List<Image> socks = new List<Image>();
		private GameObject root;
		#endregion
		#region Constructors
		public PlayerScoreDefaultLayout()
		{

		}
		#endregion
		#region Properties


		internal Image GameTitle
		{
			set { invisibleTitle = value; }
		}
		
		internal Image YourScoreTitle
		{
			set { playerScoreBackGround = value; }
		}
		
		internal Text YourScoreNumber
		{
			get { return playerScore; }
			set { playerScore = value; }
		}
		
		internal Button ContinueButton
		{
			set { continueButton = value; }
		}

		internal Image Plus
		{
			set { grad = value; }
		}

		/// <summary>
		/// These setters discard the value, so the row positions and Dimensions assigned by the
		/// score section have no effect here.
		/// </summary>
		internal Vector2[] FirstRow{
			set{}
		}
		internal Vector2[] SecondRow{
			set{}
		}
		internal Vector2 Dimensions{
			set{}
		}
		/// <summary>
		/// The flames created in Start.
		/// </summary>
		internal List<GameObject> Flames
		{
			get { return flames; }
		}

		/// <summary>
		/// Goal flag and sock images the score section picks for its slots.
		/// </summary>
		internal List<Image> GoalFlags
		{
			get { return goalFlags; }
		}

		internal List<Image> Socks
		{
			get { return socks; }
		}

		/// <summary>
		/// Root object of the layout, created on first use.
		/// </summary>
		internal GameObject gameObject
		{
			get
			{
				if (root == null)
					root = new GameObject(GetType().Name);
				return root;
			}
		}

		public bool Started
		{
			get { return started; }
			set { started = value; }
		}
		#endregion
		#region Functions
		public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
		{		
		}

		private void assetDBManager_AssetDatabaseChangedEvent(AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
		{
			// This function is not implemented
		}
	
		public virtual void Start()
		{
			// gui is never assigned by Initialize here, so calling Start without a gui set
			// elsewhere throws.
			Image title = gui.CreateImage( -1.164742e-05f, 0.6707f, this.Depth, 1.08f, 1.08f, 1f, 1f);
			title.SetPivot(GuiManager.Pivot.LEFT);
			title.RotationX = 0.6931987f;
			Image star1 = gui.CreateImage(-0.08013245f, 1.534112f, this.Depth, 1.08f, 1.08f, -0.01946815f, 0.9998103f);
			star1.SetPivot(GuiManager.Pivot.LEFT);
			star1.RotationX = 77.66962f;
			Image star2 = gui.CreateImage(-0.08061378f, 0.4806f, this.Depth, 1.08f, 1.08f, -0.01946815f, 0.9998103f);
			star2.SetPivot(GuiManager.Pivot.LEFT);
			star2.RotationX = 312.3303f;
			images.Add(title);
			images.Add(star1);
			images.Add(star2);
			// The score text is created but not kept in a field, so it cannot be updated later
			// from this class.
			Text txt = gui.CreateText( "0", 0f, this.Depth, 1f, 1f, 1f, 1f);
			txt.SetPivot(GuiManager.Pivot.LEFT);
			txt.RotationX = -2.187424f;
		

			//Flames
			(gui.CreateParticleSystem("Particle Systems/flame_left", "Flame_Left", 0f, 0.25f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			// FindGameObjectWithTag returns the first object with the tag, so the second Left and
			// Right lookups can return the same flame as the first.
			flames.Add(GameObject.FindGameObjectWithTag("Left"));
			(gui.CreateParticleSystem("Particle Systems/flame_right", "Flame_Right", 0f, 0.25f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			flames.Add(GameObject.FindGameObjectWithTag("Right"));
			(gui.CreateParticleSystem("Particle Systems/flame_left", "Flame_Left2", -0f, -1.5f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			flames.Add(GameObject.FindGameObjectWithTag("Left"));
			(gui.CreateParticleSystem("Particle Systems/flame_right", "Flame_Right2", 0f, -1.5f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			flames.Add(GameObject.FindGameObjectWithTag("Right"));
			
		


	// Set last, so started is true only once every object has been created.
	this.started = true;		
		}
		
		
		
		
		public void Entered()
		{
		}
		
		
		public void SetList(List<Image> images, List<GameObject> flames) {
		}
		public void Exited()
		{
		}
	
		public void Destroy()
		{		
		}
		
		#endregion
		
	}
}
