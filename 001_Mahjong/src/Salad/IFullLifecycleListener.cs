/*
 * Extends the resume, pause and destroy listener with start, stop and activity-result callbacks;
 * OnActivityResult receives the request code, the Android Result code and the returned Intent.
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
    public interface IFullLifecycleListener : ILifecycleListener {
        void OnStart();
        void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data);
        void OnStop();
    }
}
