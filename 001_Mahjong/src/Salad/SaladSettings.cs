using System.Runtime.Serialization;

namespace Salad
{
	/// <summary>
	/// The framework's own settings, saved together with AppSettings.
	/// </summary>
	[DataContract]
	public class SaladSettings
	{
		[DataMember]
		public bool SFXEnabled = true;
	}
}
