using Microsoft.Xna.Framework.Audio;
using Wombat;

namespace Salad
{
	/// <summary>
	/// The game's sound effects by asset name, quiet while SaladSettings.SFXEnabled is off, and for
	/// the rest of the run on a device with no audio output.
	/// </summary>
	public class SoundsEngine
	{
		bool noAudioDevice;

		public void PlaySoundEffect(string soundKey)
		{
			if (noAudioDevice || AppSettingsManager.SaladSettings == null || !AppSettingsManager.SaladSettings.SFXEnabled)
				return;
			try
			{
				AssetHelper.GetSound(soundKey).Play();
			}
			catch (NoAudioHardwareException e)
			{
				noAudioDevice = true;
				WombatAuxLogger.Log("sound", "no audio output, effects stay quiet: " + e.Message);
			}
		}
	}
}
