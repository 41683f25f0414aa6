using Newtonsoft.Json.Linq;

namespace Wombat
{
	/// <summary>
	/// One promotion of the studio's cross-promotion service, as it sends it.
	/// </summary>
	public class PopupResult
	{
		public int id;
		public string marketId;
		public JToken titleTextData;
		public JToken subtitleTextData;
		/// <summary>The promotion's PNG image; null when the service could not send it.</summary>
		public byte[] imageBytes;
	}
}
