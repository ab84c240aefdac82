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
		private Image yourScoreTitle;
		private Image invisibleTitle;
		private Text playerScore;
		private Button continueButton;
		private Image grad;
		private bool started;
		private List<Image> goalFlags = new List<Image>();
		private List<Image> socks = new List<Image>();
		private GameObject root;
		private Vector2[] firstRow;
		private Vector2[] secondRow;
		private Vector2 dimensions;
		// The slot images SetList shows, and the texture key of each goal flag and sock image they copy
		private List<Image> slots = new List<Image>();
		private Dictionary<Image, string> textureKeys = new Dictionary<Image, string>();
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
			set { yourScoreTitle = value; }
		}
		
		internal Text YourScoreNumber
		{
			get { return playerScore; }
			set { playerScore = value; }
		}
		
		internal Button ContinueButton
		{
			get { return continueButton; }
			set { continueButton = value; }
		}

		internal Image Plus
		{
			set { grad = value; }
		}

		/// <summary>
		/// Where SetList puts the slots: the first row (slots 0-1) and the second row (slots 2-5) in the
		/// units of GuiManager.CreateImage, and the size of a slot image in pixels.
		/// </summary>
		internal Vector2[] FirstRow{
			set{ firstRow = value; }
		}
		internal Vector2[] SecondRow{
			set{ secondRow = value; }
		}
		internal Vector2 Dimensions{
			set{ dimensions = value; }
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
			this.gui = gui;
			this.assetDBManager = assetDBManager;
			this.assetDBManager.AssetDatabaseChangedEvent += this.assetDBManager_AssetDatabaseChangedEvent;

			this.layoutHandler = new LayoutHandler();
			this.layoutHandler.Initialize(gui, "PlayerScoreLayout");
		}

		private void assetDBManager_AssetDatabaseChangedEvent(AssetDatabase oldAssetDatabase, AssetDatabase newAssetDatabase)
		{
			if (this.started)
				this.SetTextures(newAssetDatabase);
		}

		/// <summary>
		/// The title and continue images of the current language.
		/// </summary>
		private void SetTextures(AssetDatabase db)
		{
			GuiManager.SetTexture(yourScoreTitle, db.getTexture("PlayerScoreTitle"));
			GuiManager.SetTexture(continueButton, db.getTexture("PlayerScoreContinue"));
		}
	
		public virtual void Start()
		{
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
			Text txt = gui.CreateText( "0", 0f, this.Depth, 1f, 1f, 1f, 1f);
			txt.SetPivot(GuiManager.Pivot.LEFT);
			txt.RotationX = -2.187424f;
			playerScore = txt;
			layoutHandler.AddChild(txt);

			// The title on top, continue in the upper right corner; the goal flag and sock images are
			// hidden patterns that SetList copies into its slots.
			yourScoreTitle = gui.CreateImage(-4f, 5.5f, this.Depth, 8f, 2f, 0f, 1f);
			layoutHandler.AddChild(yourScoreTitle);
			continueButton = new Button();
			continueButton.Initialize(null, new Rect(824, 24, 180, 72), Button.CollisionType.Static, GuiStateMachine.StateType.Disabled);
			continueButton.Depth = -90;
			layoutHandler.AddChild(continueButton);
			foreach (string key in new string[] { "PlayerScoreActiveBall", "PlayerScoreInactiveBall", "PlayerScoreActiveChipsBag", "PlayerScoreInactiveChipsBag" })
			{
				Image pattern = new Image();
				pattern.Initialize(null, new Rect(0, 0, 1, 1), GuiStateMachine.StateType.Disabled);
				pattern.GuiObject.SetActive(false);
				textureKeys[pattern] = key;
				(key.EndsWith("Ball") ? goalFlags : socks).Add(pattern);
			}
			SetTextures(assetDBManager.CurrentAssetDatabase);
		

			//Flames
			(gui.CreateParticleSystem("Particle Systems/flame_left", "Flame_Left", 0f, 0.25f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			// FindGameObjectWithTag returns the first object with the tag, so the second Left and
			// Right flames are looked up by their names.
			flames.Add(GameObject.FindGameObjectWithTag("Left"));
			(gui.CreateParticleSystem("Particle Systems/flame_right", "Flame_Right", 0f, 0.25f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			flames.Add(GameObject.FindGameObjectWithTag("Right"));
			(gui.CreateParticleSystem("Particle Systems/flame_left", "Flame_Left2", -0f, -1.5f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			flames.Add(GameObject.Find("Flame_Left2"));
			(gui.CreateParticleSystem("Particle Systems/flame_right", "Flame_Right2", 0f, -1.5f, -0.1f, 1f)).SetPivot(GuiManager.Pivot.CENTER);
			flames.Add(GameObject.Find("Flame_Right2"));
			
		


	// Set last, so started is true only once every object has been created.
	this.started = true;		
		}
		
		
		
		
		public void Entered()
		{
			layoutHandler.Entered();
		}
		
		
		/// <summary>
		/// Shows in each slot a copy of the image the slot names: slots 0-1 on the first row, 2-5 on the
		/// second, the chips bags from 6 on in two rows along the bottom; shows only the flames named.
		/// </summary>
		public void SetList(List<Image> images, List<GameObject> flames) {
			for (int i = 0; i < images.Count; i++)
			{
				if (images[i] == null)
					continue;
				while (slots.Count <= i)
					slots.Add(null);
				if (slots[i] == null)
				{
					Vector2 at = (i < 2) ? firstRow[i] : (i < 6) ? secondRow[i - 2] : new Vector2(-7.5f + (i - 6) % 16, -3.5f - (i - 6) / 16);
					slots[i] = gui.CreateImage(at.x, at.y, this.Depth, dimensions.x / GuiManager.Unit, dimensions.y / GuiManager.Unit, 0f, 1f);
					layoutHandler.AddChild(slots[i]);
				}
				GuiManager.SetTexture(slots[i], assetDBManager.CurrentAssetDatabase.getTexture(textureKeys[images[i]]));
			}
			foreach (GameObject flame in this.flames)
				flame.SetActive(flames.Contains(flame));
		}
		public void Exited()
		{
			layoutHandler.Exited();
		}
	
		public void Destroy()
		{		
			layoutHandler.Destroy();
		}
		
		#endregion
		
	}
}
