/*
 * Declares callbacks for Android lifecycle events (resume, pause and destroy) and, as a separate
 * interface, for saving instance state into an Android Bundle.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Widget;

namespace Salad {
    public interface ILifecycleListener {
        void OnResume();
        void OnPause();
        void OnDestroy();
    }

    public interface ISaveInstanceStateListener {
        void OnSaveInstanceState(Android.OS.Bundle outState);
    }

}
