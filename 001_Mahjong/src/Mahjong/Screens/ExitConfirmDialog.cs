/*
 * Asks for exit confirmation; Yes launches the Android home screen as a new task, while No or
 * close only dismiss the dialog.
 */
using Android.Content;
using Microsoft.Xna.Framework;
using Salad;

namespace Mahjong.Screens
{
    public class ExitConfirmDialog : ConfirmDialog
    {
        /// <summary>
        /// The empty delegate satisfies the base constructor and is replaced immediately in the
        /// body.
        /// </summary>
        public ExitConfirmDialog(SaladGame game) : base(game, Mode.ModeExit,delegate(){ })
        {
            this.onYesClicked = delegate ()
            {
                Intent startMain = new Intent(Intent.ActionMain);
                startMain.AddCategory(Intent.CategoryHome);
                startMain.SetFlags(ActivityFlags.NewTask);
                Game.Activity.StartActivity(startMain);
            };
        }
    }
}
