/*
 * Drives the football score screen: it wraps a FootballPlayerScoreLayout in a LayoutManager,
 * raises onContinueButtonPressed for the continue button, and fills the layout from a match
 * result. SetFootballScore writes the score, builds 38 slot entries (two goal results, four fixed
 * sock slots, 32 chip-bag slots) with a parallel list of flames, and hands both to the layout's
 * SetList, which copies each entry's texture into a positioned slot image and shows only the
 * flames named. The branch taken depends on whether the current layout is the football or the
 * Dutch football variant; they differ in slot positions and in a reordering step.
 */
using JALDETO.Gui.Utils;

using JALDETO.Localization;

using UnityEngine;

using JALDETO.Gui;
namespace JALDETO 
{
	using JALDETO.Gui.Multiplatform;
	using System.Collections.Generic;
	internal class PlayerScoreGUISection : ISection 
	{
		#region Variables

		private LayoutManager layoutManager;
		private GuiManager gui;
		private AssetDatabaseManager assetDBManager;
		
		/// <summary>
		/// Stays false until the continue button is first hooked, so a layout change before then
		/// does not hook it twice.
		/// </summary>
		private bool Initialized = false;
		
		#region Events
		public delegate void PlayerScoreButtonMessage();
		
		/// Players score layout continue button click.
		public event PlayerScoreButtonMessage onContinueButtonPressed;

		#endregion

		#endregion
		#region Constructors
		#endregion
		#region Functions
		public void Initialize(GuiManager gui, AssetDatabaseManager assetDBManager)
		{
			this.gui = gui;
			this.assetDBManager = assetDBManager;
			InitializeLayoutManagers(gui, assetDBManager);
			registerLayoutHandlers();
			Initialized = true;
		}
		
		private void InitializeLayoutManagers(GuiManager gui, AssetDatabaseManager assetDBManager)
		{
			layoutManager = new LayoutManager();
			layoutManager.LayoutChangedEvent += layoutManager_LayoutChangedEvent;

			// The section starts with the football score layout; SetFootballScore also handles a
			// Dutch variant if the manager switches to one.
			FootballPlayerScoreLayout layout = new FootballPlayerScoreLayout();
			layout.Initialize(gui, assetDBManager);
			layoutManager.Initialize(layout);
			gui.AddLayoutManager(layoutManager);
		}
		
		private void registerLayoutHandlers()
		{
			// The cast requires a PlayerScoreDefaultLayout; ContinueButton is null until that
			// layout's Start has run.
			PlayerScoreDefaultLayout layout = (PlayerScoreDefaultLayout)layoutManager.CurrentLayout;
			layout.ContinueButton.MousePressEvent += Continue_MousePressEvent;
		}
		
		private void Continue_MousePressEvent(IInteractiveObject clickedObject)
		{
			if (onContinueButtonPressed != null)
				onContinueButtonPressed();
		}
		/// <summary>
		/// Hooks the newly current layout; handlers on the previous layout stay attached.
		/// </summary>
		private void layoutManager_LayoutChangedEvent(ILayout oldLayout, ILayout newLayout)
		{
			if (Initialized)
				registerLayoutHandlers();
		}
		
		public void Entered()
		{
			layoutManager.Entered();
		}
		
		public void Exited()
		{
			layoutManager.Exited();
		}
		
		public void SetFootballScore(int score, bool[] goals, bool[] chipsBags)
		{
			// Only the two football layouts are handled; with any other current layout the call
			// has no effect.
			if(layoutManager.CurrentLayout is FootballPlayerScoreLayout)
			{
				// The as cast gives null for any other type, and the next line would then throw
				// NullReferenceException.
				FootballPlayerScoreLayout layout = layoutManager.GetPlatformSelectable(typeof(FootballPlayerScoreLayout)) as FootballPlayerScoreLayout;
				// Positions are set before SetList because it reads them only when it first
				// creates a slot; slots made by an earlier call keep their place.
				layout.Dimensions = new Vector2(17, 22);
				layout.FirstRow = new Vector2[2]{new Vector2(-6.8f, 3.5f), new Vector2(-3f, 3.5f)};
				layout.SecondRow = new Vector2[4]{new Vector2(5, 0.2f), new Vector2(2.1f, 0.6f), new Vector2(-0.85f, 1.0f), new Vector2(-3.8f, 1.4f)};
				if(score != null)
					layout.YourScoreNumber.Value = ""+score;
				

				// 38 entries: 0-1 goal flags, 2-5 socks, 6-37 chip bags; SetList skips entries
				// left null, and its two bottom rows of 16 take exactly the 32 chip-bag slots.
				List<Image> images = new List<Image>();
				List<GameObject> flames = new List<GameObject>();
				for(int i = 0; i < 38; i ++)
				{
					images.Add(null);
					flames.Add(null);
				}
				for(int i = 0; i < 2; i++)
				{
					// A goals array shorter than 2 leaves the missing slots null, so SetList draws
					// nothing there; a null array throws.
					if(i < goals.Length)
					{
						if(goals[i])
						{
							// GoalFlags[0] carries the PlayerScoreActiveBall key and GoalFlags[1]
							// the inactive one, the order in which Start adds them; a scored goal
							// also names Flames[0] and a miss Flames[1].
							images[i] = layout.GoalFlags[0];
							flames[i] = layout.Flames[0];
							images[i].Enabled = true;
						}
						else
						{
							images[i] = layout.GoalFlags[1];
							flames[i] = layout.Flames[1];
							images[i].Enabled = true;
						}
					}
				}
				for(int i = 2; i < 6; i++)
				{
					// Socks[1] is the PlayerScoreInactiveChipsBag pattern, so slots 2-5 always
					// show the inactive bag.
					images[i] = layout.Socks[1];
				}
				// More than 32 hits still fill only up to slot 37; a null chipsBags makes
				// Array.FindAll throw ArgumentNullException.
				for(int i = 6; i < 38; i++)
				{
					// Chip bag slots up to the number of bags hit use Socks[0]; for example 5 bags
					// fill slots 6-10 and the rest get Socks[1].
					if(i < (6+System.Array.FindAll(chipsBags, hit => hit).Length))
					{
						images[i] = layout.Socks[0];
					}else
					{
						images[i] = layout.Socks[1];
					}
				}
				// Slots 6-19 name Flames[1] and slots 20-33 name Flames[0]; slots 34-37 get no
				// flame.
				int a = 1;
				int b = 0;
				//CHIP BAG RIGHT SIDE
				for( int i = 6 ; (i < 20 ); i+=2)
				{
					flames[i] = layout.Flames[a];
					flames[i+1] = layout.Flames[a];
				}
				for( int i = 20 ; i < 34  ; i+=2)
				{
					flames[i] = layout.Flames[b];
					flames[i+1] = layout.Flames[b];
				}
				// Only this branch reorders the lists before SetList; the Dutch branch passes them
				// as built.
				images = layout.ToShownOrder(images);
				flames = layout.ToShownOrder(flames);
				layout.SetList(images, flames);
				// First call only: the layout is marked started and the LayoutHandler from its
				// Initialize is replaced by a FootballPlayerScoreLayoutHandler.
				if(!layout.Started)
				{
					layout.Started = true;
					layout.layoutHandler = new FootballPlayerScoreLayoutHandler(layout);
					
				}
				// Turning the root off and on makes Unity call OnDisable and then OnEnable on
				// active components under it; the root is created on first access if needed.
				layout.gameObject.SetActive(false);	
				layout.gameObject.SetActive(true);	
			}
			else if(layoutManager.CurrentLayout is DutchFootballPlayerScoreLayout)
			{
				// Same steps as the football branch, except for the slot positions and the absence
				// of reordering.
				DutchFootballPlayerScoreLayout layout = layoutManager.GetPlatformSelectable(typeof(DutchFootballPlayerScoreLayout)) as DutchFootballPlayerScoreLayout;
				
				if(score != null)
					layout.YourScoreNumber.Value = ""+score;

				List<Image> images = new List<Image>();
				List<GameObject> flames = new List<GameObject>();
				layout.Dimensions = new Vector2(17, 22);
				// The football positions reassigned: goal flags 0-1 take football's sock slots
				// 2-3, socks 2-3 take football's 4-5, and socks 4-5 take football's goal-flag
				// places.
				layout.FirstRow = new Vector2[2]{new Vector2(5, 0.2f), new Vector2(2.1f, 0.6f)};
				layout.SecondRow = new Vector2[4]{new Vector2(-0.85f, 1.0f), new Vector2(-3.8f, 1.4f), new Vector2(-6.8f, 3.5f), new Vector2(-3, 3.5f)};

				for(int i = 0; i < 38; i ++)
				{
					images.Add(null);
					flames.Add(null);
				}
				for(int i = 0; i < 2; i++)
				{
					if(i < goals.Length)
					{
						if(goals[i])
						{
							images[i] = layout.GoalFlags[0];
							flames[i] = layout.Flames[0];
							images[i].Enabled = true;
						}
						else
						{
							images[i] = layout.GoalFlags[1];
							flames[i] = layout.Flames[1];
							images[i].Enabled = true;
						}
					}
				}
				for(int i = 2; i < 6; i++)
				{
					images[i] = layout.Socks[1];
				}
				for(int i = 6; i < 38; i++)
				{
					if(i < (6+System.Array.FindAll(chipsBags, hit => hit).Length))
					{
						images[i] = layout.Socks[0];
					}else
					{
						images[i] = layout.Socks[1];
					}
				}
				//CHIP BAG RIGHT SIDE
				int a = 1;
				int b = 0;
				for( int i = 6 ; (i < 20 ); i+=2)
				{
					flames[i] = layout.Flames[a];
					flames[i+1] = layout.Flames[a];
				}
				//LEFT SIDE
				for( int i = 20 ; i < 34  ; i+=2)
				{
					flames[i] = layout.Flames[b];
					flames[i+1] = layout.Flames[b];
				}
				// With no reordering, slots 6-33 always name Flames[1] and Flames[0], so SetList
				// keeps both shown and hides any flame the list never names.
				layout.SetList(images, flames);
				if(!layout.Started)
				{
					layout.Started = true;
					layout.layoutHandler = new FootballPlayerScoreLayoutHandler(layout);
					
				}
				layout.gameObject.SetActive(false);	
				layout.gameObject.SetActive(true);	
			}
		}
		
		public void SetDanceGameScore(int score, int stars)
		{
		}
		#endregion
	}//class
}//namespace
