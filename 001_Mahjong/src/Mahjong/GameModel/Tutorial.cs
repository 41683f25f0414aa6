/*
 * Scripted tutorial state machine. DoNext advances one step, setting the two board points the
 * player may pick and the resource text to draw. Steps 1–5 restrict selection to those two points.
 * Steps 6 and 7 accept any point. Reshuffle, undo and hint unlock only after Step5. TilesMoved
 * advances the step. A saved step is restored by setting the step before it and calling DoNext.
 * IsActive reports false once Finish is reached.
 */
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.GameModel
{
	public class Tutorial
	{
		public TutorialStep ActualStep{ get { return actualStep; } }
		/// <summary>
		/// Finish overrides the stored flag, so setting IsActive true has no effect after the
		/// tutorial ends.
		/// </summary>
		public bool IsActive { get { if(actualStep == TutorialStep.Finish) return false; return isActive; } set { isActive = value; } }
		
		public Point3d Selection1 {get; private set;}
		public Point3d Selection2 {get; private set;}
		
		[DataContract]
		public enum TutorialStep
		{
			[EnumMember]
			Idle,
			[EnumMember]
			Step1,
			[EnumMember]
			Step2,
			[EnumMember]
			Step3,
			[EnumMember]
			Step4,
			[EnumMember]
			Step5,
			[EnumMember]
			Step6,
			[EnumMember]
			Step7,
			[EnumMember]
			Finish
		}
		
		/// <summary>
		/// Board coordinates of the pair the player must match in Step1.
		/// </summary>
		private Point3d[] Step1Points = {
			new Point3d(){X = 0, Y = 2, Z = 0},
			new Point3d(){X = 20, Y = 6, Z = 0},
		};
		
		private Point3d[] Step2Points = {
			new Point3d(){X = 0, Y = 0, Z = 0},
			new Point3d(){X = 20, Y = 8, Z = 0},
		};
		
		private Point3d[] Step3Points = {
			new Point3d(){X = 12, Y = 3, Z = 1},
			new Point3d(){X = 10, Y = 3, Z = 1},
		};
		
		private Point3d[] Step4Points = {
			new Point3d(){X = 7, Y = 3, Z = 0},
			new Point3d(){X = 15, Y = 3, Z = 0},
		};
		
		private Point3d[] Step5Points = {
			new Point3d(){X = 9, Y = 2, Z = 0},
			new Point3d(){X = 9, Y = 4, Z = 0},
		};
		
		private Point3d[] Step6Points = {
			new Point3d(){X = 9, Y = 2, Z = 0},
			new Point3d(){X = 9, Y = 4, Z = 0},
		};
		
		private string text = "";
		
		TutorialStep actualStep;
		DrawMode drawMode;
		SaladGame game;
		
		bool isActive = true;
		
		/// <summary>
		/// Calling DoNext here moves straight from Idle to Step1, so a fresh tutorial never stays
		/// in Idle.
		/// </summary>
		public Tutorial(DrawMode drawMode, SaladGame game)
		{
			this.drawMode = drawMode;
			this.game = game;
			DoNext();
		}
		
		/// <summary>
		/// The chained constructor has already reached Step1. For a saved Step4, actualStep becomes
		/// Step3, and DoNext then loads Step4's points and text. A saved Idle leaves Step1. A saved
		/// Finish sets the step directly, leaving Step1's points and text in place.
		/// </summary>
		public Tutorial(DrawMode drawMode, SaladGame game, TutorialStep step) : this(drawMode, game)
		{
			if(step != TutorialStep.Idle)
			{
				if(step == TutorialStep.Finish)
					actualStep = TutorialStep.Finish;
				else
				{
					actualStep = step - 1;
					DoNext();
				}
			}
		}
		
		/// <summary>
		/// Returns false only when the step is already Finish. Every other step advances by one.
		/// </summary>
		public bool DoNext()
		{
			if(actualStep == TutorialStep.Idle)
            {
				actualStep = TutorialStep.Step1;
				Selection1 = GetStepPointArray(actualStep)[0];
				Selection2 = GetStepPointArray(actualStep)[1];
				this.text = game.GetResourceString("Tutorial/Step1");
				return true;
			}
			else if(actualStep == TutorialStep.Step1)
			{
				actualStep = TutorialStep.Step2;
				Selection1 = GetStepPointArray(actualStep)[0];
				Selection2 = GetStepPointArray(actualStep)[1];
				this.text = game.GetResourceString("Tutorial/Step2");
				return true;
			}
			else if(actualStep == TutorialStep.Step2)
			{
				actualStep = TutorialStep.Step3;
				Selection1 = GetStepPointArray(actualStep)[0];
				Selection2 = GetStepPointArray(actualStep)[1];
				this.text = game.GetResourceString("Tutorial/Step3");
				return true;
			}
			else if(actualStep == TutorialStep.Step3)
			{
				actualStep = TutorialStep.Step4;
				Selection1 = GetStepPointArray(actualStep)[0];
				Selection2 = GetStepPointArray(actualStep)[1];
				this.text = game.GetResourceString("Tutorial/Step4");
				return true;
			}
			else if(actualStep == TutorialStep.Step4)
			{
				actualStep = TutorialStep.Step5;
				Selection1 = GetStepPointArray(actualStep)[0];
				Selection2 = GetStepPointArray(actualStep)[1];
				this.text = game.GetResourceString("Tutorial/Step5");
				return true;
			}
			else if(actualStep == TutorialStep.Step5)
			{
				actualStep = TutorialStep.Step6;
				// From Step6 on there are no fixed selections, and IsSelectValid accepts any
				// point.
				Selection1 = null;
				Selection2 = null;
				this.text = game.GetResourceString("Tutorial/Step6");
				return true;
			}
			else if(actualStep == TutorialStep.Step6)
			{
				actualStep = TutorialStep.Step7;
				Selection1 = null;
				Selection2 = null;
				this.text = game.GetResourceString("Tutorial/Step6");
				return true;
			}
			else if(actualStep == TutorialStep.Step7)
			{
				// Clearing the text makes Draw render an empty string after the tutorial ends.
				actualStep = TutorialStep.Finish;
				Selection1 = null;
				Selection2 = null;
				this.text = "";
				return true;
			}
			return false;
		}
		
		public void Draw(SaladSpriteBatch batch)
		{
			// The text is wrapped and centered in a fixed 1200×280 box at (330, 10).
			batch.DrawWrappedString(text, new Rectangle(330, 10, 1200, 280), FontMode.Center, VerticalAlign.Center, Color.White, true, AssetHelper.GetBMFont("fonts/franklin_gothic_demi_cond_regular_49blue"));
		}
		
		/// <summary>
		/// Returns null for Idle, Step6, Step7 and Finish.
		/// </summary>
		private Point3d[] GetStepPointArray(TutorialStep step)
		{
			switch(step)
			{
				case TutorialStep.Step1:
					return Step1Points;
				case TutorialStep.Step2:
					return Step2Points;
				case TutorialStep.Step3:
					return Step3Points;
				case TutorialStep.Step4:
					return Step4Points;
				case TutorialStep.Step5:
					return Step5Points;
			}
			return null;
		}
		
		public bool IsSelectValid(Point3d point)
		{
			if(actualStep == TutorialStep.Step6 || actualStep == TutorialStep.Step7)
				return true;
			
			// Steps 6 and 7 return early above, but at Finish arr is null, so the indexing needs a
			// step before Finish.
			Point3d[] arr = GetStepPointArray(actualStep);
			return point == arr[0] || point == arr[1];
		}
		
		public void TilesMoved()
		{
			DoNext();
		}
		
		public bool CanReshuffle()
		{
			// Relies on the enum's declared order, so Step6, Step7 and Finish all return true.
			if(actualStep > TutorialStep.Step5)
            {
				return true;
            }
			else
            {
				return false;
            }
		}
		
		public bool CanUndo()
		{
			if(actualStep>TutorialStep.Step5)
			{
				return true;
			}
			else
				return false;
		}
		
		public bool CanHint()
		{
			if(actualStep>TutorialStep.Step5)
			{
				return true;
			}
			else
				return false;
		}
	}
}
