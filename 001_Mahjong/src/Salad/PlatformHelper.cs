/*
 * Puts platform services behind one interface the game calls: setup with the SaladGame, asset,
 * texture and resource loading, UI-thread dispatch, input dialogs, the instructions overlay,
 * version strings, store, review and URI launching, and the root directory. The async asset loader
 * reports completion through a callback whose parameter name marks it as run on the UI thread.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Salad {
    public interface PlatformHelper {
        void Initialize(SaladGame game);
        void LoadPlatformSpecificAssetsAsync(Action hasFinishedLoading_CalledFromUiThread);
        void LoadPlatformSpecificAssets();
        string GetResourceString(string id);
        Texture2D LoadTexture(string key);
        Stream OpenResolvedResourceStream(string originalPath);
        void DispatchOnUIThread(Action uiJob);
        InputDialog CreateInputDialog();
        void InstructionsVisible(Action<bool> areInstructionsVisible_CalledFromGameThread);
        void ShowInstructions(double marginLeft, double marginTop, double marginRight, double marginBottom);
        void HideInstructions();
        string GetVersionString();
        string GetVersion();
        void LaunchUri(string uri);
        void ShowInStore();
        void Review();
        string RootDirectory();
        bool CheckIfAppIsInstalledAndroid(string packageName);
    }
}
